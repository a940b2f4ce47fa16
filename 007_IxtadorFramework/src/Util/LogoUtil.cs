/*
 * Translates a line-based text command stream of relative moves, draws, dots and arcs into shapes,
 * or into a flat float array of opcode records, and turns such arrays back into bounds, point
 * lists, shapes or text. Readers switch the thread culture to en-US and then take each trimmed
 * line. They split it into tokens, screen it with AscRegOkStatic and dispatch on the first token,
 * while a running current point collects every offset. Arcs are resolved by ArcDirection plus
 * ArcFromLogoStaic or ArcFromCbn. A record is an opcode and two offsets, or for arcs an opcode and
 * four values, so every walker steps by three and adds two more after an arc.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using Ixtador.Framework.Util;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Algorithms;

namespace Ixtador.Framework.Util
{
    /// <summary>
    /// This class provides methods to load and save LOGO files
    /// </summary>
    public sealed class LogoUtil
    {
        /// <summary>
        /// command to move
        /// </summary>
        public const int LogoMove = 40;
        /// <summary>
        /// command to draw
        /// </summary>
        public const int LogoDraw = 41;
        /// <summary>
        /// command to draw a point (dot, flash)
        /// </summary>
        public const int LogoPoint = 466;
        /// <summary>
        /// command to draw an arc
        /// </summary>
        public const int LogoArc = 42;
        /// <summary>
        /// Returns false as soon as any token after the command matches ASC, REG or OK ignoring
        /// case, and both readers stop reading at such a line; otherwise returns true. The
        /// second-character test is a cheap pre-filter. Numeric tokens such as "-2" or "1.5" have a
        /// second character below 'A', so they skip the upper-casing and the comparisons.
        /// One-character tokens are never compared.
        /// </summary>
        private static bool AscRegOkStatic(string[] parameters)
        {
            bool retval = true;
            string suffix;
            const string ASC = "ASC";
            const string REG = "REG";
            const string OK = "OK";
            // Index 0 holds the command and is not checked. Every slot of the array is examined,
            // including slots that ParseLogoStatic left holding tokens from an earlier, longer
            // line.
            for (int i = 1; i < parameters.Length; i++) {
                if (parameters[i].Length > 1 && parameters[i][1] > 'A') {
                    suffix = parameters[i].ToUpper(CultureInfo.CurrentCulture);
                    if (string.Compare(suffix, ASC, StringComparison.CurrentCulture) == 0 ||
                        string.Compare(suffix, REG, StringComparison.CurrentCulture) == 0 ||
                        string.Compare(suffix, OK, StringComparison.CurrentCulture) == 0) {
                        retval = false;
                        break;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Grows the box given by lowerLeft and upperRight so it contains point. Callers start the
        /// box at +infinity and -infinity, so the first point sets both corners. After (3,-1) the
        /// box is (3,-1)-(3,-1); adding (1,2) widens it to (1,-1)-(3,2).
        /// </summary>
        private static void AddToBoundaryPointsStatic(IxtadorPoint point, IxtadorPoint lowerLeft, IxtadorPoint upperRight)
        {
            if (point.X > upperRight.X) {
                upperRight.X = point.X;
            }

            if (point.X < lowerLeft.X) {
                lowerLeft.X = point.X;
            }

            if (point.Y > upperRight.Y) {
                upperRight.Y = point.Y;
            }

            if (point.Y < lowerLeft.Y) {
                lowerLeft.Y = point.Y;
            }
        }

        /// <summary>
        /// Same widening as the point overload, for callers that track the position as two separate
        /// floats instead of a point object.
        /// </summary>
        private static void AddToBoundaryPointsStatic(float x, float y, IxtadorPoint lowerLeft, IxtadorPoint upperRight)
        {
            if (x > upperRight.X) {
                upperRight.X = x;
            }

            if (x < lowerLeft.X) {
                lowerLeft.X = x;
            }

            if (y > upperRight.Y) {
                upperRight.Y = y;
            }

            if (y < lowerLeft.Y) {
                lowerLeft.Y = y;
            }
        }

        /// <summary>
        /// Builds a circular arc from an arc command and advances currentPoint to the arc end in
        /// every case. Tokens 1-2 are the end offset and tokens 3-4 the center offset, both
        /// relative to currentPoint. The start vector seen from the center is the negated center
        /// offset, and the end vector is end minus center; ArcDirection picks the turn. Returns
        /// null for a full circle or an undecidable direction, which callers treat as drawing
        /// nothing.
        /// </summary>
        private static IxtadorEllipticalArc ArcFromLogoStaic(string[] parameters, IxtadorPoint currentPoint)
        {
            IxtadorEllipticalArc arc;
            arc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            arc.Manipulator = ShapeFactory.GetManipulator(Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.CircularArc);
            float intermediateX = Convert.ToSingle(parameters[1], CultureInfo.CurrentCulture);
            float intermediateY = Convert.ToSingle(parameters[2], CultureInfo.CurrentCulture);
            float deltaCenterX = Convert.ToSingle(parameters[3], CultureInfo.CurrentCulture);
            float deltaCenterY = Convert.ToSingle(parameters[4], CultureInfo.CurrentCulture);
            // The center is the current point plus the center offset. The radius is the distance
            // from the current point, the arc start, to that center. The end offset only sets the
            // end angle, so an end point off this circle still yields an arc of this radius.
            IxtadorPoint center = new IxtadorPoint(currentPoint.X + deltaCenterX, currentPoint.Y + deltaCenterY);
            double endAngle = 0.0;
            double beginAngle = 0.0;
            arc.CenterPoint = center;
            arc.MajorLength = (float)Math.Sqrt(Math.Pow(deltaCenterX, 2) + Math.Pow(deltaCenterY, 2));
            // Example: current (0,0) with tokens 5,5,5,0 gives center (5,0), radius 5, start
            // vector (-5,0) and end vector (0,5), and ArcDirection reports Clockwise. Tokens
            // 10,0,5,0 give vectors (-5,0) and (5,0), a half turn that ArcDirection returns as
            // Error.
            LogoArcDirection direction = ArcDirection(-deltaCenterX, -deltaCenterY,
                intermediateX - deltaCenterX, intermediateY - deltaCenterY);
            switch (direction) {
                case LogoArcDirection.Clockwise:
                    // The start angle is normalized into [0, 2π) by adding whole turns to Atan2's
                    // result.
                    beginAngle = Math.Atan2(0.0 - deltaCenterY, 0.0 - deltaCenterX);
                    while (beginAngle < 0.0) {
                        beginAngle += 2 * Math.PI;
                    }
                    endAngle = Math.Atan2(intermediateY - deltaCenterY, intermediateX - deltaCenterX);
                    // The first loop lifts the end angle to at least the start; the second drops
                    // it back until it is at most the start. That leaves the end in (begin-2π,
                    // begin], so the sweep is zero or negative. With tokens 5,5,5,0: begin π, end
                    // π/2 is raised to 5π/2 and lowered back to π/2, giving sweep -π/2.
                    while (beginAngle > endAngle) {
                        endAngle += 2 * Math.PI;
                    }
                    while (beginAngle < endAngle) {
                        endAngle -= 2 * Math.PI;
                    }
                    arc.StartAngle = (float)beginAngle;
                    arc.SweepAngle = (float)(endAngle - beginAngle);
                    break;
                case LogoArcDirection.Counterclockwise:
                    beginAngle = Math.Atan2(0.0 - deltaCenterY, 0.0 - deltaCenterX);
                    while (beginAngle < 0.0) {
                        beginAngle += 2 * Math.PI;
                    }
                    endAngle = Math.Atan2(intermediateY - deltaCenterY, intermediateX - deltaCenterX);
                    // The end angle is raised into [begin, begin+2π), so the sweep is zero or
                    // positive. Example: tokens 5,-5,5,0 give start vector (-5,0) and end vector
                    // (0,-5). Begin is π and end -π/2 becomes 3π/2, so the sweep is π/2.
                    while (endAngle < beginAngle) {
                        endAngle += 2 * Math.PI;
                    }
                    arc.StartAngle = (float)beginAngle;
                    arc.SweepAngle = (float)(endAngle - beginAngle);
                    break;
                // Full circles and undecidable directions give no shape. The current point is
                // still advanced by the end offset before null is returned.
                case LogoArcDirection.Circle:
                    currentPoint.X += intermediateX;
                    currentPoint.Y += intermediateY;
                    return null;
                case LogoArcDirection.Error:
                    currentPoint.X += intermediateX;
                    currentPoint.Y += intermediateY;
                    return null;
                default:
                    break;
            }
            // Both decided directions fall through to here. Together with the null cases above,
            // the current point always ends at current plus the end offset.
            currentPoint.X += intermediateX;
            currentPoint.Y += intermediateY;

            return arc;
        }

        /// <summary>
        /// Creates a line from the current point to the current point plus tokens 1-2, then leaves
        /// currentPoint at that end so the next command continues from it.
        /// </summary>
        private static IxtadorLine LineFromLogoStatic(string[] parameters, IxtadorPoint currentPoint)
        {
            IxtadorLine line;
            line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            line.StartPoint.X = currentPoint.X;
            line.StartPoint.Y = currentPoint.Y;
            currentPoint.X += float.Parse(parameters[1], CultureInfo.CurrentCulture);
            currentPoint.Y += float.Parse(parameters[2], CultureInfo.CurrentCulture);
            line.EndPoint.X = currentPoint.X;
            line.EndPoint.Y = currentPoint.Y;
            return line;
        }

        /// <summary>
        /// Splits a line on commas, spaces and tabs into parameters and drops the empty tokens that
        /// runs of separators produce: "LineTo 1.5, -2" becomes LineTo, 1.5, -2. A line starting
        /// with '!' leaves parameters[0] empty, which the readers' switch ignores. parameters needs
        /// a slot for every token; slots after the last token keep their previous contents.
        /// </summary>
        private static void ParseLogoStatic(string logoString, string[] parameters)
        {
            string[] logoStrings = null;
            char[] seperator = new char[] { ',', ' ', '\t' };
            int j = 0;
            if (logoString.Length > 0) {
                if (logoString[0] == '!') {
                    parameters[0] = string.Empty;
                    return;
                }
            }
            // Clearing the command first means a line with no tokens, such as an empty line or one
            // made only of separators, is also ignored by the readers.
            parameters[0] = string.Empty;
            logoStrings = logoString.Split(seperator);
            for (int i = 0; i < logoStrings.Length; i++) {
                if (!string.IsNullOrEmpty(logoStrings[i])) {
                    parameters[j] = logoStrings[i];
                    j++;
                }
            }
        }

        /// <summary>
        /// Returns the next line with surrounding whitespace removed, or null at the end of the
        /// stream; the null ends both readers' loops.
        /// </summary>
        private static string ReadLogoLineStatic(StreamReader iFile)
        {
            string line = string.Empty;
            line = iFile.ReadLine();
            if (line != null) {
                line = line.Trim();
            }
            return line;
        }

        /// <summary>
        /// Turns commands into shapes appended to shapeList, keeping at most one shape open in
        /// shapeToDraw until a later command or the end of the stream adds it. Consecutive draws
        /// grow a line into a polyline; a move, an arc or a dot first adds the open shape. The
        /// offsets in each command are relative to the running current point. Returns false when
        /// AscRegOkStatic rejects a line; reading then stops, but the open shape is still added.
        /// </summary>
        private static bool ReadLogoStatic(StreamReader iFile, IList<IxtadorShape> shapeList)
        {
            // Tolerance for treating two coordinates as equal when closing polylines and when
            // chaining a draw onto an open line.
            const double FuzzyLength = 0.000001;
            bool returnValue = true;
            IxtadorShape shapeToDraw = null;
            string logoString;
            // Five slots hold a command and up to four numbers, the most any command reads (the
            // arc). The same array is reused for every line.
            string[] logoParts = new string[5] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            // Current pen position; every command adds its offsets to it.
            IxtadorPoint currentPoint = new IxtadorPoint();
            while ((logoString = ReadLogoLineStatic(iFile)) != null) {
                ParseLogoStatic(logoString, logoParts);
                if (AscRegOkStatic(logoParts)) {
                    switch (logoParts[0].ToUpper(CultureInfo.CurrentCulture)) {
                        case "PU":
                        case "MOVETO":
                            // A move ends the open shape. A polyline whose last vertex returns to
                            // its first within FuzzyLength loses that duplicate vertex and is
                            // marked closed: (0,0),(1,0),(1,1),(0,0) becomes a closed three-vertex
                            // polyline.
                            if (shapeToDraw != null) {
                                shapeList.Add(shapeToDraw);
                                if (shapeToDraw.ShapeType == IxtadorShapeType.Polyline) {
                                    IxtadorPolyline polyToDraw = (IxtadorPolyline)shapeToDraw;
                                    IxtadorPoint first = polyToDraw.Vertices[0];
                                    IxtadorPoint last = polyToDraw.Vertices[polyToDraw.Vertices.Count - 1];
                                    if (MathUtil.DoubleEq(first.X, last.X, FuzzyLength)) {
                                        if (MathUtil.DoubleEq(first.Y, last.Y, FuzzyLength)) {
                                            polyToDraw.Vertices.Remove(last);
                                            polyToDraw.Closed = true;
                                        }
                                    }
                                }
                                shapeToDraw = null;
                            }
                            // The move only shifts the current point and creates no shape.
                            currentPoint.X += (float)Convert.ToSingle(logoParts[1], CultureInfo.CurrentCulture);
                            currentPoint.Y += (float)Convert.ToSingle(logoParts[2], CultureInfo.CurrentCulture);
                            break;
                        case "PD":
                        case "LINETO":
                            // An open line whose end matches the current point is merged with the
                            // new segment into a three-vertex polyline. An open polyline gains one
                            // vertex. An open arc or dot is stored and a new line started. With no
                            // open shape, a new line starts.
                            if (shapeToDraw != null) {
                                if (shapeToDraw.ShapeType == IxtadorShapeType.Line) {
                                    IxtadorLine lineToDraw = (IxtadorLine)shapeToDraw;
                                    // Example: from (0,0), PD 1,0 opens a line to (1,0); a
                                    // following PD 0,1 finds the line end at the current point and
                                    // produces the polyline (0,0),(1,0),(1,1).
                                    if (MathUtil.DoubleEq(lineToDraw.EndPoint.X, currentPoint.X, FuzzyLength) &&
                                        MathUtil.DoubleEq(lineToDraw.EndPoint.Y, currentPoint.Y, FuzzyLength)) {
                                        IxtadorPolyline convertPoly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                                        IxtadorPoint pointHolder = new IxtadorPoint();
                                        IxtadorPoint pointHolder2 = new IxtadorPoint();
                                        IxtadorPoint pointHolder3 = new IxtadorPoint();
                                        pointHolder.X = lineToDraw.StartPoint.X;
                                        pointHolder.Y = lineToDraw.StartPoint.Y;
                                        pointHolder2.X = lineToDraw.EndPoint.X;
                                        pointHolder2.Y = lineToDraw.EndPoint.Y;
                                        // The chained assignment advances currentPoint and stores
                                        // the same coordinates in the third vertex.
                                        pointHolder3.X = currentPoint.X =
                                            currentPoint.X + Convert.ToSingle(logoParts[1], CultureInfo.CurrentCulture);
                                        pointHolder3.Y = currentPoint.Y =
                                            currentPoint.Y + Convert.ToSingle(logoParts[2], CultureInfo.CurrentCulture);
                                        convertPoly.Vertices.Add(pointHolder);
                                        convertPoly.Vertices.Add(pointHolder2);
                                        convertPoly.Vertices.Add(pointHolder3);
                                        shapeToDraw = convertPoly;
                                    }
                                    else {
                                        shapeToDraw = LineFromLogoStatic(logoParts, currentPoint);
                                    }
                                }
                                else if (shapeToDraw.ShapeType == IxtadorShapeType.Polyline) {
                                    // Extends the polyline by one vertex at the advanced current
                                    // point.
                                    IxtadorPolyline polyToDraw = (IxtadorPolyline)shapeToDraw;
                                    IxtadorPoint newPoint = new IxtadorPoint();
                                    newPoint.X = currentPoint.X =
                                        currentPoint.X + Convert.ToSingle(logoParts[1], CultureInfo.CurrentCulture);
                                    newPoint.Y = currentPoint.Y =
                                        currentPoint.Y + Convert.ToSingle(logoParts[2], CultureInfo.CurrentCulture);
                                    polyToDraw.Vertices.Add(newPoint);
                                }
                                else if (shapeToDraw.ShapeType == IxtadorShapeType.EllipticalArc || shapeToDraw.ShapeType == IxtadorShapeType.Dot) {
                                    shapeList.Add(shapeToDraw);
                                    shapeToDraw = LineFromLogoStatic(logoParts, currentPoint);
                                }
                                break;
                            }
                            else {
                                // No open shape, as at the start of the stream, after a move or
                                // after an arc command that produced null, so a new line begins.
                                shapeToDraw = LineFromLogoStatic(logoParts, currentPoint);
                                break;
                            }
                        case "DA":
                        case "ARCTO":
                            // Any open shape is stored first. ArcFromLogoStaic advances the
                            // current point and may return null, which leaves nothing open.
                            if (shapeToDraw != null) {
                                shapeList.Add(shapeToDraw);
                                shapeToDraw = ArcFromLogoStaic(logoParts, currentPoint);
                            }
                            else {
                                shapeToDraw = ArcFromLogoStaic(logoParts, currentPoint);
                            }
                            break;
                        case "PT":
                        case "POINTTO":
                            if (shapeToDraw != null) {
                                shapeList.Add(shapeToDraw);

                            }
                            // A dot marks the advanced current point. It stays open, so a
                            // following draw stores it and starts a line.
                            shapeToDraw = ShapeFactory.CreateShape(IxtadorShapeType.Dot);
                            currentPoint.X = currentPoint.X + Convert.ToSingle(logoParts[1], CultureInfo.CurrentCulture);
                            currentPoint.Y = currentPoint.Y + Convert.ToSingle(logoParts[2], CultureInfo.CurrentCulture);
                            IxtadorDot dot = (IxtadorDot)shapeToDraw;
                            dot.X = currentPoint.X;
                            dot.Y = currentPoint.Y;
                            break;
                        // Unrecognized commands, including ignored '!' lines and blank lines,
                        // change neither the shapes nor the current point.
                        default:
                            break;
                    }
                }
                else {
                    // A rejected line ends reading; the open shape is still stored below.
                    returnValue = false;
                    break;
                }
            }
            // The final flush applies the same closure test as the move branch. Polylines stored
            // by an arc or dot command do not pass through this test.
            if (shapeToDraw != null) {
                shapeList.Add(shapeToDraw);
                if (shapeToDraw.ShapeType == IxtadorShapeType.Polyline) {
                    IxtadorPolyline polyToDraw = (IxtadorPolyline)shapeToDraw;
                    IxtadorPoint first = polyToDraw.Vertices[0];
                    IxtadorPoint last = polyToDraw.Vertices[polyToDraw.Vertices.Count - 1];
                    if (MathUtil.DoubleEq(first.X, last.X, FuzzyLength) &&
                        MathUtil.DoubleEq(first.Y, last.Y, FuzzyLength)) {
                        polyToDraw.Vertices.Remove(last);
                        polyToDraw.Closed = true;
                    }
                }
                shapeToDraw = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Reads commands into a flat float array instead of shapes and computes the extent of
        /// everything drawn into boundary. A move, draw or dot appends its opcode and two offsets;
        /// an arc appends its opcode and four values, so the array follows the file command by
        /// command. Lines falling into the default case add nothing. Returns false if
        /// AscRegOkStatic rejects a line, and the records read so far are still returned.
        /// </summary>
        private static bool ReadLogoStatic(StreamReader iFile, out float[] cbnData, IxtadorRectangle boundary)
        {
            bool returnValue = true;
            IxtadorShape shapeToDraw = null;
            cbnData = null;
            IxtadorPoint lowerLeft = boundary.LowerLeftPoint;
            IxtadorPoint upperRight = boundary.UpperRightPoint;
            // The extent starts inverted so the first drawn coordinate sets both corners. If
            // nothing is drawn, the corners stay at these infinities.
            lowerLeft.X = float.PositiveInfinity;
            lowerLeft.Y = float.PositiveInfinity;
            upperRight.X = float.NegativeInfinity;
            upperRight.Y = float.NegativeInfinity;
            IxtadorRectangle arcBoundary = new IxtadorRectangle();
            string logoString;
            string[] logoParts = new string[5] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            IxtadorPoint currentPoint = new IxtadorPoint();
            List<float> cbnList = new List<float>();
            while ((logoString = ReadLogoLineStatic(iFile)) != null) {
                ParseLogoStatic(logoString, logoParts);
                if (AscRegOkStatic(logoParts)) {
                    switch (logoParts[0].ToUpper(CultureInfo.CurrentCulture)) {
                        case "PU":
                        case "MOVETO":
                            // Moves are recorded but do not widen the extent; only drawn geometry
                            // counts.
                            cbnList.Add(LogoMove);
                            float dx = Convert.ToSingle(logoParts[1], CultureInfo.CurrentCulture);
                            float dy = Convert.ToSingle(logoParts[2], CultureInfo.CurrentCulture);
                            cbnList.Add(dx);
                            cbnList.Add(dy);
                            currentPoint.X += dx;
                            currentPoint.Y += dy;
                            break;
                        case "PD":
                        case "LINETO":
                            // Both the start and the end of the segment widen the extent. Example
                            // from (0,0): PD 4,-2 adds (0,0) and (4,-2).
                            AddToBoundaryPointsStatic(currentPoint, lowerLeft, upperRight);
                            cbnList.Add(LogoDraw);
                            float endx = Convert.ToSingle(logoParts[1], CultureInfo.CurrentCulture);
                            float endy = Convert.ToSingle(logoParts[2], CultureInfo.CurrentCulture);
                            cbnList.Add(endx);
                            cbnList.Add(endy);
                            currentPoint.X += endx;
                            currentPoint.Y += endy;
                            AddToBoundaryPointsStatic(currentPoint, lowerLeft, upperRight);
                            break;
                        case "DA":
                        case "ARCTO":
                            // Arc record layout: LogoArc, end X, end Y, center X, center Y.
                            cbnList.Add(LogoArc);
                            float intermediateX = Convert.ToSingle(logoParts[1], CultureInfo.CurrentCulture);
                            float intermediateY = Convert.ToSingle(logoParts[2], CultureInfo.CurrentCulture);
                            float deltaCenterX = Convert.ToSingle(logoParts[3], CultureInfo.CurrentCulture);
                            float deltaCenterY = Convert.ToSingle(logoParts[4], CultureInfo.CurrentCulture);
                            cbnList.Add(intermediateX);
                            cbnList.Add(intermediateY);
                            cbnList.Add(deltaCenterX);
                            cbnList.Add(deltaCenterY);
                            // The arc is built only to measure its bounding box. This call also
                            // advances the current point by the end offset.
                            shapeToDraw = ArcFromLogoStaic(logoParts, currentPoint);
                            // An arc that ArcDirection could not decide keeps its record in the
                            // array but adds nothing to the extent.
                            if (shapeToDraw != null) {
                                // The arc's own bounding box is used rather than its end points,
                                // so parts of the curve that bulge past the chord also count.
                                shapeToDraw.Boundary(arcBoundary);
                                AddToBoundaryPointsStatic(arcBoundary.LowerLeftPoint, lowerLeft, upperRight);
                                AddToBoundaryPointsStatic(arcBoundary.UpperRightPoint, lowerLeft, upperRight);
                            }
                            break;
                        case "PT":
                        case "POINTTO":
                            // A dot widens the extent only at its position after the offset.
                            cbnList.Add(LogoPoint);
                            float cx = Convert.ToSingle(logoParts[1], CultureInfo.CurrentCulture);
                            float cy = Convert.ToSingle(logoParts[2], CultureInfo.CurrentCulture);
                            cbnList.Add(cx);
                            cbnList.Add(cy);
                            currentPoint.X += cx;
                            currentPoint.Y += cy;
                            AddToBoundaryPointsStatic(currentPoint, lowerLeft, upperRight);
                            break;
                        default:
                            break;
                    }
                }
                else {
                    returnValue = false;
                    break;
                }
            }
            // Records collected so far are returned even when reading stopped early at a rejected
            // line.
            cbnData = cbnList.ToArray();
            return returnValue;
        }

        /// <summary>
        /// Closes each polyline in parts that has more than three vertices and whose last vertex
        /// equals the first by EqualXY, removing the duplicate. A square drawn with four draws has
        /// five vertices and becomes closed with four. A back-and-forth pair of draws has three
        /// vertices and stays open. Other shape types are left as they are.
        /// </summary>
        private static void ProcessDotsStatic(List<IxtadorShape> parts)
        {
            for (int i = 0; i < parts.Count; i++) {
                if (parts[i].ShapeType == IxtadorShapeType.Polyline) {
                    IxtadorPolyline poly = (IxtadorPolyline)parts[i];
                    List<IxtadorPoint> points = poly.Vertices;
                    if (points.Count > 3) {
                        if (points[0].EqualXY(points[points.Count - 1])) {
                            poly.Vertices.RemoveAt(points.Count - 1);
                            poly.Closed = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// opens the specified file and reads its logo/hp-gl data. Adds the read shapes to the specified shape list
        /// </summary>
        /// <param name="fileName">File name of logo/hp-gl file</param>
        /// <param name="shapeList">List where the read shapes are stored</param>
        /// <returns></returns>
        public static bool ReadLogoFile(string fileName, IList<IxtadorShape> shapeList)
        {
            // Returns true when the file existed and was read through, and false for an empty
            // name, a missing file or an IOException. Other exceptions, such as a FormatException
            // from an unparsable number, propagate after the culture is restored and the stream is
            // closed.
            bool retval = false;
            StreamReader iFile = null;
            try {
                if (!string.IsNullOrEmpty(fileName)) {
                    if (File.Exists(fileName)) {
                        iFile = new StreamReader(fileName);
                        // The helpers parse and compare with CultureInfo.CurrentCulture, so the
                        // thread culture is switched to en-US for the read. Numbers such as "1.5"
                        // then parse with a period as decimal separator whatever the user's
                        // settings.
                        CultureInfo currentInfo = Thread.CurrentThread.CurrentCulture;
                        CultureInfo newInfo = new CultureInfo("en-US");
                        Thread.CurrentThread.CurrentCulture = newInfo;
                        try {
                            ReadLogoStatic(iFile, shapeList);
                        }
                        finally {
                            // Restoring in finally returns the caller's culture even when parsing
                            // throws.
                            Thread.CurrentThread.CurrentCulture = currentInfo;
                        }
                        retval = true;
                    }
                    else {
                        retval = false;
                    }
                }
            }
            catch (IOException) {
                retval = false;
            }
            finally {
                // Closes the reader on every exit path, including when an exception escapes.
                if (iFile != null) {
                    iFile.Close();
                }
            }
            return retval;
        }

        /// <summary>
        /// Writes a logo/hp-gl file with the specified name to the specified location from the cbnData
        /// </summary>
        /// <param name="fileName">name of file to write</param>
        /// <param name="cbnData">cbni floating point array</param>
        /// <param name="scale">size scale</param>
        /// <param name="writingAccuracy">number of digits after the decimal point</param>
        /// <param name="suppressFirstMove">suppressFirstMove</param>
        /// <returns></returns>
        public static bool WriteLogoFile(string fileName, float[] cbnData, float scale, int writingAccuracy, bool suppressFirstMove)
        {
            // Opens the file, writes all records through PointConverter, closes the file and
            // returns true. Exceptions from creating or writing the file are not caught here.
            StreamWriter oFile = new StreamWriter(fileName);
            PointConverter pointConverter = new PointConverter(oFile, cbnData, scale, writingAccuracy, suppressFirstMove);
            pointConverter.ConvertPointsToLogoTransformed();
            oFile.Close();
            return true;
        }

        /// <summary>
        /// opens the specified file and reads its logo/hp-gl data. Returns the cbni array and sets the boundary
        /// </summary>
        /// <param name="fileName">File name of logo/hp-gl file</param>
        /// <param name="cbnData">returned cbniFloat array</param>
        /// <param name="boundary">boundary of the read data</param>
        /// <returns></returns>
        public static bool ReadLogoFile(string fileName, out float[] cbnData, IxtadorRectangle boundary)
        {
            // Uses the same culture switch as the shape reader. cbnData is assigned on every path
            // that returns: the parsed array on success, or an empty array for an empty name, a
            // missing file or an IOException.
            bool retval = false;
            StreamReader iFile = null;
            IxtadorRectangle inputBoundary = boundary;
            try {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName)) {
                    iFile = new StreamReader(fileName);
                    CultureInfo currentInfo = Thread.CurrentThread.CurrentCulture;
                    CultureInfo newInfo = new CultureInfo("en-US");
                    Thread.CurrentThread.CurrentCulture = newInfo;
                    try {
                        ReadLogoStatic(iFile, out cbnData, inputBoundary);
                    }
                    finally {
                        Thread.CurrentThread.CurrentCulture = currentInfo;
                    }
                    retval = true;
                }
                else {
                    cbnData = new float[0];
                    retval = false;
                }
            }
            catch (IOException) {
                cbnData = new float[0];
                retval = false;
            }
            finally {
                // Closes the reader on every exit path, as the shape reader does.
                if (iFile != null) {
                    iFile.Close();
                }
            }
            return retval;
        }

        /// <summary>
        /// if it exists, gets the boundary box from the float cbn data
        /// </summary>
        /// <param name="cbnData">cbn data</param>
        /// <param name="lowerLeft">lower left output point</param>
        /// <param name="upperRight">upper right output point</param>
        /// <returns></returns>
        public static bool Boundary(float[] cbnData, IxtadorPoint lowerLeft, IxtadorPoint upperRight)
        {
            // Walks the records as the reader wrote them and returns true only if it found at
            // least one draw, one dot or one decidable arc. Only then are lowerLeft and upperRight
            // overwritten; otherwise they keep their values. A null array returns false. Moves
            // shift the position without widening the box.
            bool retval = false;
            IxtadorPoint boundaryLowerLeft = new IxtadorPoint();
            IxtadorPoint boundaryUpperRight = new IxtadorPoint();
            boundaryLowerLeft.X = float.PositiveInfinity;
            boundaryLowerLeft.Y = float.PositiveInfinity;
            boundaryUpperRight.X = float.NegativeInfinity;
            boundaryUpperRight.Y = float.NegativeInfinity;
            float x = 0.0f;
            float y = 0.0f;
            IxtadorRectangle arcBoundary = new IxtadorRectangle();
            if (cbnData != null) {
                // A step of three covers an opcode plus two offsets, and the arc case adds two
                // more to skip its extra values. Example: [40,1,2, 42,5,5,5,0, 41,3,4] visits
                // indices 0, 3 and 8. Unknown opcodes are skipped as three-entry records.
                for (int i = 0; i < cbnData.Length; i += 3) {
                    switch ((int)cbnData[i]) {
                        case LogoMove:
                            x += cbnData[i + 1];
                            y += cbnData[i + 2];
                            break;
                        case LogoDraw:
                            // Example from (0,0): record 41,4,-2 adds (0,0) then (4,-2), giving
                            // the box (0,-2)-(4,0).
                            AddToBoundaryPointsStatic(x, y, boundaryLowerLeft, boundaryUpperRight);
                            x += cbnData[i + 1];
                            y += cbnData[i + 2];
                            AddToBoundaryPointsStatic(x, y, boundaryLowerLeft, boundaryUpperRight);
                            retval = true;
                            break;
                        case LogoPoint:
                            x += cbnData[i + 1];
                            y += cbnData[i + 2];
                            AddToBoundaryPointsStatic(x, y, boundaryLowerLeft, boundaryUpperRight);
                            retval = true;
                            break;
                        case LogoArc:
                            // The arc starts at the tracked position, and its bounding box, not
                            // its end points, widens the result.
                            IxtadorEllipticalArc arc = ArcFromCbn(x, y, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                            if (arc != null) {
                                arc.Boundary(arcBoundary);
                                AddToBoundaryPointsStatic(arcBoundary.LowerLeftPoint, boundaryLowerLeft, boundaryUpperRight);
                                AddToBoundaryPointsStatic(arcBoundary.UpperRightPoint, boundaryLowerLeft, boundaryUpperRight);
                                retval = true;
                            }
                            // The position advances by the end offset even when the arc is null.
                            x += cbnData[i + 1];
                            y += cbnData[i + 2];
                            i += 2;
                            break;
                        default:
                            break;
                    }
                }
                if (retval) {
                    // Copy writes the found extent into the caller's points.
                    lowerLeft.Copy(boundaryLowerLeft);
                    upperRight.Copy(boundaryUpperRight);
                }
            }
            return retval;
        }

        /// <summary>
        /// if it exists, gets the boundary box from the integer cbn data
        /// </summary>
        /// <param name="cbnData">cbn data</param>
        /// <param name="lowerLeft">lower left output point</param>
        /// <param name="upperRight">upper right output point</param>
        /// <returns></returns>
        public static bool Boundary(int[] cbnData, IxtadorPoint lowerLeft, IxtadorPoint upperRight)
        {
            // Integer-array counterpart of the float Boundary, with the same record walk and the
            // same true/false rule. Integer offsets are added to a float position.
            IxtadorPoint boundaryLowerLeft = new IxtadorPoint();
            IxtadorPoint boundaryUpperRight = new IxtadorPoint();
            boundaryLowerLeft.X = float.PositiveInfinity;
            boundaryLowerLeft.Y = float.PositiveInfinity;
            boundaryUpperRight.X = float.NegativeInfinity;
            boundaryUpperRight.Y = float.NegativeInfinity;
            float x = 0.0f;
            float y = 0.0f;
            bool retval = false; //ie, assume we have no boundary info at start
            IxtadorRectangle arcBoundary = new IxtadorRectangle();
            // Same three-entry stepping as the float overload; the arc case skips its two extra
            // values and unknown opcodes are skipped as three entries.
            for (int i = 0; i < cbnData.Length; i += 3) {
                switch (cbnData[i]) {
                    case LogoMove:
                        x += cbnData[i + 1];
                        y += cbnData[i + 2];
                        break;
                    case LogoDraw:
                        AddToBoundaryPointsStatic(x, y, boundaryLowerLeft, boundaryUpperRight);
                        x += cbnData[i + 1];
                        y += cbnData[i + 2];
                        AddToBoundaryPointsStatic(x, y, boundaryLowerLeft, boundaryUpperRight);
                        retval = true;
                        break;
                    case LogoPoint:
                        x += cbnData[i + 1];
                        y += cbnData[i + 2];
                        AddToBoundaryPointsStatic(x, y, boundaryLowerLeft, boundaryUpperRight);
                        retval = true;
                        break;
                    case LogoArc:
                        IxtadorEllipticalArc arc = ArcFromCbn(x, y, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                        if (arc != null) {
                            arc.Boundary(arcBoundary);
                            AddToBoundaryPointsStatic(arcBoundary.LowerLeftPoint, boundaryLowerLeft, boundaryUpperRight);
                            AddToBoundaryPointsStatic(arcBoundary.UpperRightPoint, boundaryLowerLeft, boundaryUpperRight);
                            retval = true;
                        }
                        x += cbnData[i + 1];
                        y += cbnData[i + 2];
                        i += 2;
                        break;
                    default:
                        break;
                }
            }
            if (retval) {
                lowerLeft.Copy(boundaryLowerLeft);
                upperRight.Copy(boundaryUpperRight);
            }
            return retval;
        }

        /// <summary>
        /// returns a circular arc from the specified current point, and the specified relative end point and relative center
        /// point.
        /// </summary>
        /// <param name="currentX">current point X</param>
        /// <param name="currentY">current point Y</param>
        /// <param name="relativeEndX">relative X of arc end point</param>
        /// <param name="relativeEndY">relative Y of arc end point</param>
        /// <param name="relativeCenterX">relative X of arc center point</param>
        /// <param name="relativeCenterY">relative Y of arc center point</param>
        /// <returns>circular arc</returns>
        public static IxtadorEllipticalArc ArcFromCbn(float currentX, float currentY,
            float relativeEndX, float relativeEndY, float relativeCenterX, float relativeCenterY)
        {
            // Builds a circular arc that starts at the given current point, with its center at
            // current plus the center offset and its end in the direction of current plus the end
            // offset. The axis angle is 0 and the ratio is 1. Returns null when ArcDirection
            // reports Circle or Error. The start angle stays in Atan2's range (-π, π].
            IxtadorEllipticalArc retval = null;
            LogoArcDirection direction = ArcDirection(-relativeCenterX, -relativeCenterY,
                relativeEndX - relativeCenterX, relativeEndY - relativeCenterY);
            if (direction == LogoArcDirection.Clockwise || direction == LogoArcDirection.Counterclockwise) {
                retval = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
                retval.CenterPoint.Copy(currentX + relativeCenterX, currentY + relativeCenterY);
                // The radius is the distance from the start point to the center.
                retval.MajorLength = (float)Math.Sqrt(
                   relativeCenterX * relativeCenterX + relativeCenterY * relativeCenterY);
                retval.AxisAngle = 0; //circular
                retval.RatioMinorMajor = 1; //circular
                float fltTmp;
                switch (direction) {
                    case LogoArcDirection.Clockwise:
                        // Clockwise: the end angle is raised to at least the start, then lowered
                        // until it is at most the start, so the sweep lies in (-2π, 0]. Example:
                        // end (5,5) and center (5,0) give start π, end π/2 and sweep -π/2.
                        retval.StartAngle = (float)Math.Atan2(0 - relativeCenterY, 0 - relativeCenterX);
                        fltTmp = (float)Math.Atan2(relativeEndY - relativeCenterY,
                            relativeEndX - relativeCenterX);
                        while (fltTmp < retval.StartAngle) {
                            fltTmp += (float)(2 * Math.PI);
                        }
                        while (fltTmp > retval.StartAngle) {
                            fltTmp -= (float)(2 * Math.PI);
                        }
                        retval.SweepAngle = fltTmp - retval.StartAngle;
                        break;
                    case LogoArcDirection.Counterclockwise:
                        // Counterclockwise mirrors this: the end is lowered to at most the start,
                        // then raised to at least it, so the sweep lies in [0, 2π). Example: end
                        // (5,-5) and center (5,0) give start π; the end -π/2 is raised to 3π/2, so
                        // the sweep is π/2.
                        retval.StartAngle = (float)Math.Atan2(0 - relativeCenterY, 0 - relativeCenterX);
                        fltTmp = (float)Math.Atan2(relativeEndY - relativeCenterY,
                            relativeEndX - relativeCenterX);
                        while (fltTmp > retval.StartAngle) {
                            fltTmp -= (float)(2 * Math.PI);
                        }
                        while (fltTmp < retval.StartAngle) {
                            fltTmp += (float)(2 * Math.PI);
                        }
                        retval.SweepAngle = fltTmp - retval.StartAngle;
                        break;
                }
            }
            return retval;
        }

        /// <summary>
        /// converts the specified cbni data into an array of pointFs. The cbni data must be in the same scale as the current matrix
        /// (which defines the current units). The matrix should already include any y flipping needed to account for an
        /// inverted y axes. Dots are assigned to dots and not points.
        /// Arcs are subdivided into points.
        /// </summary>
        /// <param name="cbnData">cbn data</param>
        /// <param name="matrix">matrix</param>
        /// <param name="dots">returned array of dots</param>
        /// <returns></returns>
        public static PointF[] ConvertCbnToPoints(float[] cbnData, Matrix matrix, out PointF[] dots)
        {
            PointF[] points;
            float x = 0.0f;
            float y = 0.0f;
            float scaleX;
            float rotate1;
            float rotate2;
            float scaleY;
            float translateX;
            float translateY;
            {
                Matrix matrix2 = matrix;
                Matrix matrix3 = matrix2;
                // Elements holds the six affine values in the order m11, m12, m21, m22, dx, dy.
                // Each point below is mapped as x' = x·m11 + y·m21 + dx and y' = x·m12 + y·m22 +
                // dy.
                scaleX = matrix3.Elements[0];
                rotate1 = matrix3.Elements[1];
                rotate2 = matrix3.Elements[2];
                scaleY = matrix3.Elements[3];
                translateX = matrix3.Elements[4];
                translateY = matrix3.Elements[5];
            }
            List<PointF> pointList = new List<PointF>();
            List<PointF> dotList = new List<PointF>();
            // Produces segment endpoint pairs in device units, so points[2k] and points[2k+1] form
            // one segment. Each draw adds its transformed start and end, and each decidable arc
            // adds many short chords. Dots go to the separate dots array; moves only shift the
            // position. Records are stepped three at a time, plus two more after an arc.
            for (int i = 0; i < cbnData.Length; i += 3) {
                if (cbnData[i] == LogoDraw) {
                    float x2;
                    float y2;
                    {
                        float f3 = x;
                        float f4 = y;
                        float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                        float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                        x2 = f5;
                        y2 = f6;
                    }
                    // The start is transformed before the offset is added and the end after it, so
                    // each draw yields one complete segment even without a preceding move.
                    pointList.Add(new PointF(x2, y2));
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    {
                        float x3;
                        float y3;
                        {
                            float f3 = x;
                            float f4 = y;
                            float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                            float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                            x3 = f5;
                            y3 = f6;
                        }
                        pointList.Add(new PointF(x3, y3));
                    }
                }
                else if (cbnData[i] == LogoMove) {
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                }
                else if (cbnData[i] == LogoPoint) {
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    float x3;
                    float y3;
                    {
                        float f3 = x;
                        float f4 = y;
                        float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                        float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                        x3 = f5;
                        y3 = f6;
                    }
                    // Dots are kept apart from the segment points, so callers can render them
                    // differently.
                    dotList.Add(new PointF(x3, y3));
                }
                else if (cbnData[i] == LogoArc) {
                    IxtadorEllipticalArc arc = ArcFromCbn(x, y, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    if (arc != null) {
                        // The chord count grows with the sweep: (ceil(|sweep|·12/π) + 1)·6.
                        // Example: a quarter turn (sweep π/2) gives (6 + 1)·6 = 42 chords and 84
                        // points. A zero sweep still gives 6 chords, all at the same angle.
                        int segments = ((int)Math.Ceiling(Math.Abs(arc.SweepAngle / Math.PI * 12.0)) + 1) * 6;
                        for (int j = 0; j < segments; j++) {
                            float x3;
                            float y3;
                            {
                                // Chord j runs from angle start + sweep·j/n to start +
                                // sweep·(j+1)/n, and each end is transformed by the matrix.
                                // ArcFromCbn sets the ratio to 1, so the points lie on a circle;
                                // AxisAngle is not applied here.
                                float f3 = arc.CenterPoint.X + arc.MajorLength *
                                    (float)Math.Cos(arc.StartAngle + arc.SweepAngle * j / segments);
                                float f4 = arc.CenterPoint.Y + arc.MajorLength * arc.RatioMinorMajor *
                                    (float)Math.Sin(arc.StartAngle + arc.SweepAngle * j / segments);
                                float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                                float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                                x3 = f5;
                                y3 = f6;
                            }
                            pointList.Add(new PointF(x3, y3));
                            {
                                float f3 = arc.CenterPoint.X + arc.MajorLength *
                                    (float)Math.Cos(arc.StartAngle + arc.SweepAngle * (j + 1) / segments);
                                float f4 = arc.CenterPoint.Y + arc.MajorLength * arc.RatioMinorMajor *
                                    (float)Math.Sin(arc.StartAngle + arc.SweepAngle * (j + 1) / segments);
                                float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                                float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                                x3 = f5;
                                y3 = f6;
                            }
                            pointList.Add(new PointF(x3, y3));
                        }
                    }
                    // Skips the two extra values of the arc record.
                    i += 2;
                }
            }
            points = pointList.ToArray();
            dots = dotList.ToArray();
            return points;
        }

        /// <summary>
        /// converts the specified cbni data into an array of pointFs. The cbni data must be in the same scale as the current matrix
        /// (which defines the current units). The matrix should already include any y flipping needed to account for an
        /// inverted y axes. Dots are assigned to dots and not points.
        /// Arcs are subdivided into points.
        /// </summary>
        /// <param name="cbnData">cbn data</param>
        /// <param name="matrix">matrix</param>
        /// <param name="dots">returned array of dots</param>
        /// <returns></returns>
        public static PointF[] ConvertCbnToPoints(int[] cbnData, Matrix matrix, out PointF[] dots)
        {
            // Integer-array counterpart of the float point conversion. Draws, moves and dots
            // behave the same, but arcs are flattened with ShapeExploder instead of fixed angle
            // steps.
            PointF[] points;
            float x = 0.0f;
            float y = 0.0f;
            float scaleX;
            float rotate1;
            float rotate2;
            float scaleY;
            float translateX;
            float translateY;
            {
                Matrix matrix2 = matrix;
                Matrix matrix3 = matrix2;
                scaleX = matrix3.Elements[0];
                rotate1 = matrix3.Elements[1];
                rotate2 = matrix3.Elements[2];
                scaleY = matrix3.Elements[3];
                translateX = matrix3.Elements[4];
                translateY = matrix3.Elements[5];
            }
            List<PointF> pointList = new List<PointF>();
            List<PointF> dotList = new List<PointF>();
            for (int i = 0; i < cbnData.Length; i += 3) {
                if (cbnData[i] == LogoDraw) {
                    float x2;
                    float y2;
                    {
                        float f3 = x;
                        float f4 = y;
                        float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                        float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                        x2 = f5;
                        y2 = f6;
                    }
                    pointList.Add(new PointF(x2, y2));
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    {
                        float x3;
                        float y3;
                        {
                            float f3 = x;
                            float f4 = y;
                            float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                            float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                            x3 = f5;
                            y3 = f6;
                        }
                        pointList.Add(new PointF(x3, y3));
                    }
                }
                else if (cbnData[i] == LogoMove) {
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                }
                else if (cbnData[i] == LogoPoint) {
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    float x3;
                    float y3;
                    {
                        float f3 = x;
                        float f4 = y;
                        float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                        float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                        x3 = f5;
                        y3 = f6;
                    }
                    dotList.Add(new PointF(x3, y3));
                }
                else if (cbnData[i] == LogoArc) {
                    IxtadorEllipticalArc arc = ArcFromCbn(x, y, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    if (arc != null) {
                        ShapeExplodeResult result;
                        // The flattening tolerance is 1% of the radius, and 0.001 replaces it when
                        // the radius is zero. Example: radius 250 gives tolerance 2.5.
                        float error = arc.MajorLength * 0.01f;
                        error = error == 0f ? 0.001f : error;
                        result = ShapeExploder.ExplodeShapes(
                            arc, ExplodeOption.DotsAndPolylines, false, error);

                        // Vertices of every polyline in the explode result are gathered in order;
                        // other result shapes, such as dots, are ignored.
                        List<IxtadorPoint> inCorners = new List<IxtadorPoint>();
                        for (int j = 0; j < result.ResultShapes.Count; j++) {
                            if (result.ResultShapes[j].ShapeType == IxtadorShapeType.Polyline) {
                                IxtadorPolyline xPolyline = (IxtadorPolyline)result.ResultShapes[j];
                                inCorners.AddRange(xPolyline.Vertices);
                            }
                        }
                        // Each consecutive vertex pair becomes one transformed segment, matching
                        // the pair layout used for draws; n gathered vertices give n-1 segments.
                        for (int j = 1; j < inCorners.Count; j++) {
                            float x3;
                            float y3;
                            {
                                float f3 = inCorners[j - 1].X;
                                float f4 = inCorners[j - 1].Y;
                                float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                                float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                                x3 = f5;
                                y3 = f6;
                            }
                            pointList.Add(new PointF(x3, y3));
                            {
                                float f3 = inCorners[j].X;
                                float f4 = inCorners[j].Y;
                                float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                                float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                                x3 = f5;
                                y3 = f6;
                            }
                            pointList.Add(new PointF(x3, y3));
                        }
                    }
                    i += 2;
                }
            }
            points = pointList.ToArray();
            dots = dotList.ToArray();
            return points;
        }

        /// <summary>
        /// creates shapes from the cbni data, using the given matrix to convert from cbn to drawing
        /// units.
        /// </summary>
        /// <param name="cbnData">cbn data</param>
        /// <param name="matrix">matrix</param>
        /// <returns></returns>
        public static List<IxtadorShape> ConvertCbnToShapes(int[] cbnData, Matrix matrix)
        {
            // Rebuilds shapes in drawing units from an integer record array. Consecutive draws
            // form one polyline, and a move, arc or dot ends it; arcs become transformed arc
            // shapes and dots become transformed dots. Polylines that return to their start are
            // closed by ProcessDotsStatic before returning.
            float x = 0.0f;
            float y = 0.0f;
            List<IxtadorShape> shapes = new List<IxtadorShape>();
            float scaleX;
            float rotate1;
            float rotate2;
            float scaleY;
            float translateX;
            float translateY;
            {
                scaleX = matrix.Elements[0];
                rotate1 = matrix.Elements[1];
                rotate2 = matrix.Elements[2];
                scaleY = matrix.Elements[3];
                translateX = matrix.Elements[4];
                translateY = matrix.Elements[5];
            }
            // The polyline being extended; null means the next draw starts a new one.
            IxtadorPolyline temporaryPolyline = null;
            for (int i = 0; i < cbnData.Length; i += 3) {
                if (cbnData[i] == LogoDraw) {
                    // A new polyline is added to shapes at once and seeded with the transformed
                    // current point, so later draws only append their end points. Example with an
                    // identity matrix: draws 41,1,0 and 41,0,1 from (0,0) give one polyline
                    // (0,0),(1,0),(1,1).
                    if (temporaryPolyline == null) {
                        temporaryPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        shapes.Add(temporaryPolyline);
                        float f3 = x;
                        float f4 = y;
                        float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                        float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                        temporaryPolyline.Vertices.Add(new IxtadorPoint(f5, f6));
                    }
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    {
                        float f3 = x;
                        float f4 = y;
                        float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                        float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                        temporaryPolyline.Vertices.Add(new IxtadorPoint(f5, f6));
                    }
                }
                else if (cbnData[i] == LogoMove) {
                    // A move breaks the chain, so the next draw starts a separate polyline at the
                    // new position.
                    temporaryPolyline = null;
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                }
                else if (cbnData[i] == LogoArc) {
                    temporaryPolyline = null;
                    IxtadorEllipticalArc arc = ArcFromCbn(x, y, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    if (arc != null) {
                        // The arc is mapped into drawing units by its own Transform, with the
                        // matrix values passed in the order m11, m21, m12, m22, dx, dy.
                        IxtadorShape shapeToAdd = arc.Transform(scaleX, rotate2, rotate1, scaleY, translateX, translateY);
                        shapes.Add(shapeToAdd);
                    }
                    i += 2;
                }
                else if (cbnData[i] == LogoPoint) {
                    // A dot also breaks the polyline chain before it is placed at the advanced,
                    // transformed position.
                    temporaryPolyline = null;
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    IxtadorDot dot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
                    float f3 = x;
                    float f4 = y;
                    float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                    float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                    dot.X = f5;
                    dot.Y = f6;
                    shapes.Add(dot);
                }
            }
            //remove duplicate first and last polyline points (closes polylines that intended to be closed that otherwise
            //would remain open and be considered changed in the editor.
            ProcessDotsStatic(shapes);
            return shapes;
        }

        /// <summary>
        /// outputs the converted cbn floating point logo format data to the specified stream writer
        /// </summary>
        /// <param name="cbnData">cbn floating point array</param>
        /// <param name="writingAccuracy">precision after decimal point</param>
        /// <param name="textWriter">Text Writer to write logo to</param>
        public static void ConvertCbnToLogo(float[] cbnData, int writingAccuracy, TextWriter textWriter)
        {
            // Writes each record as a text command whose values use format "F" plus
            // writingAccuracy digits in the current culture. With accuracy 2, record 41,1.5,-2
            // becomes "LineTo 1.50,-2.00". Values are written as stored, without scaling or
            // rounding carry. Unknown opcodes are skipped as three-entry records.
            const string LineTo = "LineTo {0},{1}";
            const string MoveTo = "MoveTo {0},{1}";
            const string ArcTo = "ArcTo {0},{1},{2},{3}";
            const string PointTo = "PointTo {0},{1}";
            string format = "F" + writingAccuracy.ToString(CultureInfo.CurrentCulture);
            for (int i = 0; i < cbnData.Length; i += 3) {
                if (cbnData[i] == LogoDraw) {
                    textWriter.WriteLine(LineTo,
                        cbnData[i + 1].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 2].ToString(format, CultureInfo.CurrentCulture));
                }
                else if (cbnData[i] == LogoMove) {
                    textWriter.WriteLine(MoveTo,
                        cbnData[i + 1].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 2].ToString(format, CultureInfo.CurrentCulture));
                }
                else if (cbnData[i] == LogoPoint) {
                    textWriter.WriteLine(PointTo,
                        cbnData[i + 1].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 2].ToString(format, CultureInfo.CurrentCulture));
                }
                else if (cbnData[i] == LogoArc) {
                    textWriter.WriteLine(ArcTo,
                        cbnData[i + 1].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 2].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 3].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 4].ToString(format, CultureInfo.CurrentCulture));
                    // Arc records carry two extra values to skip.
                    i += 2;
                }
            }
        }

        /// <summary>
        /// outputs the converted cbn integer logo format data to the specified stream writer
        /// </summary>
        /// <param name="cbnData">cbn integer array</param>
        /// <param name="writingAccuracy">precision after decimal point</param>
        /// <param name="textWriter">Text Writer to write logo to</param>
        public static void ConvertCbnToLogo(int[] cbnData, int writingAccuracy, TextWriter textWriter)
        {
            // Integer counterpart: the integer values are formatted with "F" and writingAccuracy
            // digits, so 3 with accuracy 2 becomes "3.00".
            const string LineTo = "LineTo {0},{1}";
            const string MoveTo = "MoveTo {0},{1}";
            const string ArcTo = "ArcTo {0},{1},{2},{3}";
            const string PointTo = "PointTo {0},{1}";
            string format = "F" + writingAccuracy.ToString(CultureInfo.CurrentCulture);
            for (int i = 0; i < cbnData.Length; i += 3) {
                if (cbnData[i] == LogoDraw) {
                    textWriter.WriteLine(LineTo,
                        cbnData[i + 1].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 2].ToString(format, CultureInfo.CurrentCulture));
                }
                else if (cbnData[i] == LogoMove) {
                    textWriter.WriteLine(MoveTo,
                        cbnData[i + 1].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 2].ToString(format, CultureInfo.CurrentCulture));
                }
                else if (cbnData[i] == LogoPoint) {
                    textWriter.WriteLine(PointTo,
                        cbnData[i + 1].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 2].ToString(format, CultureInfo.CurrentCulture));
                }
                else if (cbnData[i] == LogoArc) {
                    textWriter.WriteLine(ArcTo,
                        cbnData[i + 1].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 2].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 3].ToString(format, CultureInfo.CurrentCulture),
                        cbnData[i + 4].ToString(format, CultureInfo.CurrentCulture));
                    i += 2;
                }
            }
        }

        /// <summary>
        /// given a start and end point of a relative arc, outputs the arc direction (see LogoArcDirection)
        /// </summary>
        /// <param name="startX">relative X of start point</param>
        /// <param name="startY">relative Y of start point</param>
        /// <param name="endX">relative X of end point</param>
        /// <param name="endY">relative Y of end point</param>
        /// <returns>direction</returns>
        public static LogoArcDirection ArcDirection(double startX, double startY, double endX, double endY)
        {
            // Classifies the turn from start to end around the origin without computing angles;
            // both points are given as vectors from the arc center. Points in a common half-plane
            // (left, right, upper, lower, tested in that order) are judged by which coordinate
            // changes and in which direction. Points in no common half-plane are judged by the
            // side their sum lies on. Identical nonzero points give Circle; half turns and other
            // undecidable pairs give Error.
            LogoArcDirection direction = LogoArcDirection.Error;
            //if both points are on the left side
            if ((startX <= 0 && endX < 0) || (startX < 0 && endX <= 0)) {
                // Example: on the left side, start (-1,1) to end (-1,-1) moves downward, which
                // with Y pointing up is counterclockwise; moving upward is clockwise.
                if (startY > endY) {
                    direction = LogoArcDirection.Counterclockwise;
                }
                else if (startY < endY) {
                    direction = LogoArcDirection.Clockwise;
                }
                else if (startX < endX) {
                    if (startY > 0) {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else if (startY < 0) {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startX > endX) {
                    if (startY > 0) {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else if (startY < 0) {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startX == endX) {
                    direction = LogoArcDirection.Circle;
                }
                else {
                    direction = LogoArcDirection.Error;
                }
            }
            else if ((startX > 0 && endX >= 0) || (startX >= 0 && endX > 0)) {
                // The right side mirrors the left: start (1,-1) to end (1,1) moves upward, which
                // is counterclockwise.
                if (startY > endY) {
                    direction = LogoArcDirection.Clockwise;
                }
                else if (startY < endY) {
                    direction = LogoArcDirection.Counterclockwise;
                }
                else if (startX < endX) {
                    if (startY > 0) {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else if (startY < 0) {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startX > endX) {
                    if (startY > 0) {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else if (startY < 0) {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startX == endX) {
                    direction = LogoArcDirection.Circle;
                }
                else {
                    direction = LogoArcDirection.Error;
                }
            }
            else if ((startY > 0 && endY >= 0) || (startY >= 0 && endY > 0)) {
                // Upper side: start (1,1) to end (-1,1) moves left, from 45° to 135°, which is
                // counterclockwise.
                if (startX > endX) {
                    direction = LogoArcDirection.Counterclockwise;
                }
                else if (startX < endX) {
                    direction = LogoArcDirection.Clockwise;
                }
                else if (startY < endY) {
                    if (startX > 0) {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else if (startX < 0) {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startY > endY) {
                    if (startX > 0) {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else if (startX < 0) {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startY == endY) {
                    direction = LogoArcDirection.Circle;
                }
                else {
                    direction = LogoArcDirection.Error;
                }
            }
            else if ((startY <= 0 && endY < 0) || (startY < 0 && endY <= 0)) {
                // Lower side: start (-1,-1) to end (1,-1) moves right, from 225° to 315°, which is
                // counterclockwise.
                if (startX > endX) {
                    direction = LogoArcDirection.Clockwise;
                }
                else if (startX < endX) {
                    direction = LogoArcDirection.Counterclockwise;
                }
                else if (startY < endY) {
                    if (startX > 0) {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else if (startX < 0) {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startY > endY) {
                    if (startX > 0) {
                        direction = LogoArcDirection.Clockwise;
                    }
                    else if (startX < 0) {
                        direction = LogoArcDirection.Counterclockwise;
                    }
                    else {
                        direction = LogoArcDirection.Error;
                    }
                }
                else if (startY == endY) {
                    direction = LogoArcDirection.Circle;
                }
                else {
                    direction = LogoArcDirection.Error;
                }
            }
            else {
                //now consider conditions where either point is on an axes
                int startXSig, endXSig, startYSig, endYSig;
                // Sign of each coordinate as -1, 0 or 1.
                if (startX < 0) {
                    startXSig = -1;
                }
                else if (startX > 0) {
                    startXSig = 1;
                }
                else {
                    startXSig = 0;
                }
                if (endX < 0) {
                    endXSig = -1;
                }
                else if (endX > 0) {
                    endXSig = 1;
                }
                else {
                    endXSig = 0;
                }
                if (startY < 0) {
                    startYSig = -1;
                }
                else if (startY > 0) {
                    startYSig = 1;
                }
                else {
                    startYSig = 0;
                }
                if (endY < 0) {
                    endYSig = -1;
                }
                else if (endY > 0) {
                    endYSig = 1;
                }
                else {
                    endYSig = 0;
                }
                // Reached when the points share no half-plane, as with opposite quadrants; the arc
                // is taken to pass on the side the coordinate sum points to. Example: start (2,1)
                // and end (-1,-2) have X sum 1 > 0, so the path goes round the right side, where
                // falling Y is clockwise. Start (1,0) and end (-1,0) share Y sign 0, so no rule
                // applies and the result stays Error.
                if (startXSig != endXSig && startYSig != endYSig) {
                    if (startX + endX > 0) {
                        if (startY < endY) {
                            direction = LogoArcDirection.Counterclockwise;
                        }
                        else if (startY > endY) {
                            direction = LogoArcDirection.Clockwise;
                        }
                        else {
                            direction = LogoArcDirection.Error;
                        }
                    }
                    else if (startX + endX < 0) {
                        if (startY < endY) {
                            direction = LogoArcDirection.Clockwise;
                        }
                        else if (startY > endY) {
                            direction = LogoArcDirection.Counterclockwise;
                        }
                        else {
                            direction = LogoArcDirection.Error;
                        }
                    }
                    else if (startY + endY > 0) {
                        if (startX < endX) {
                            direction = LogoArcDirection.Clockwise;
                        }
                        else if (startX > endX) {
                            direction = LogoArcDirection.Counterclockwise;
                        }
                        else {
                            direction = LogoArcDirection.Error;
                        }
                    }
                    else if (startY + endY < 0) {
                        if (startX < endX) {
                            direction = LogoArcDirection.Counterclockwise;
                        }
                        else if (startX > endX) {
                            direction = LogoArcDirection.Clockwise;
                        }
                        else {
                            direction = LogoArcDirection.Error;
                        }
                    }
                }
            }
            return direction;
        }

        /// <summary>
        /// creates shapes from the cbni data, using the given matrix to convert from cbn to drawing
        /// units.
        /// </summary>
        /// <param name="cbnData">cbn data</param>
        /// <param name="matrix">matrix</param>
        /// <returns></returns>
        public static List<IxtadorShape> ConvertCbnToShapes(float[] cbnData, Matrix matrix)
        {
            // Float-array counterpart of the integer shape conversion, with opcodes compared as
            // float literals equal to LogoDraw, LogoMove, LogoArc and LogoPoint. Polylines are
            // returned as built, without the ProcessDotsStatic closing pass the integer overload
            // applies.
            float x = 0.0f;
            float y = 0.0f;
            List<IxtadorShape> shapes = new List<IxtadorShape>();
            float scaleX;
            float rotate1;
            float rotate2;
            float scaleY;
            float translateX;
            float translateY;
            {
                Matrix matrix3 = matrix;
                Matrix matrix4 = matrix3;
                scaleX = matrix4.Elements[0];
                rotate1 = matrix4.Elements[1];
                rotate2 = matrix4.Elements[2];
                scaleY = matrix4.Elements[3];
                translateX = matrix4.Elements[4];
                translateY = matrix4.Elements[5];
            }
            IxtadorPolyline temporaryPolyline = null;
            // Same record walk as the integer overload: three entries per record and two more
            // after an arc.
            for (int i = 0; i < cbnData.Length; i += 3) {
                if (cbnData[i] == 41f) {
                    if (temporaryPolyline == null) {
                        temporaryPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        shapes.Add(temporaryPolyline);
                        float f3 = x;
                        float f4 = y;
                        float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                        float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                        temporaryPolyline.Vertices.Add(new IxtadorPoint(f5, f6));
                    }
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    {
                        float f3 = x;
                        float f4 = y;
                        float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                        float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                        temporaryPolyline.Vertices.Add(new IxtadorPoint(f5, f6));
                    }
                }
                else if (cbnData[i] == 40f) {
                    temporaryPolyline = null;
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                }
                else if (cbnData[i] == 42f) {
                    temporaryPolyline = null;
                    IxtadorEllipticalArc arc = ArcFromCbn(x, y, cbnData[i + 1], cbnData[i + 2], cbnData[i + 3], cbnData[i + 4]);
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    if (arc != null) {
                        IxtadorShape shapeToAdd = arc.Transform(scaleX, rotate2, rotate1, scaleY, translateX, translateY);
                        shapes.Add(shapeToAdd);
                    }
                    i += 2;
                }
                else if (cbnData[i] == 466f) {
                    temporaryPolyline = null;
                    x += cbnData[i + 1];
                    y += cbnData[i + 2];
                    IxtadorDot dot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
                    float f3 = x;
                    float f4 = y;
                    float f5 = f3 * scaleX + f4 * rotate2 + translateX;
                    float f6 = f3 * rotate1 + f4 * scaleY + translateY;
                    dot.X = f5;
                    dot.Y = f6;
                    shapes.Add(dot);
                }
            }
            return shapes;
        }

        /// <summary>
        /// writes scaled cbn floating point data as logo commands, carrying the rounding error
        /// of each written coordinate over to the next one
        /// </summary>
        private sealed class PointConverter
        {
            /// <summary>
            /// Culture name passed to CultureInfo to obtain the number format used for every value
            /// this class writes.
            /// </summary>
            private const string NumberCultureName = "NUMBER_CULTURE_NAME";
            /// <summary>
            /// Format strings for the four record kinds; each receives numbers already converted to
            /// text.
            /// </summary>
            private const string MoveFormat = "MOVE_FORMAT {0},{1}";
            private const string DrawFormat = "DRAW_FORMAT {0},{1}";
            private const string PointFormat = "POINT_FORMAT {0},{1}";
            private const string ArcFormat = "ARC_FORMAT {0},{1},{2},{3}";
            /// <summary>
            /// Rounding error carried from the last written or skipped coordinate, shared by moves,
            /// draws and dots. It is subtracted from the next value, so the written relative
            /// offsets add up close to the exact scaled path.
            /// </summary>
            private float remainderX;
            private float remainderY;
            private TextWriter writer;
            /// <summary>
            /// Number of decimal places each coordinate is rounded to.
            /// </summary>
            private int digits;
            /// <summary>
            /// The record array being written, read from the start.
            /// </summary>
            private float[] pointData;
            private float scale;
            private NumberFormatInfo numberFormat;
            /// <summary>
            /// While true, moves are dropped. The first draw or dot clears it, so moves before the
            /// first drawn element are left out.
            /// </summary>
            private bool suppressMove;

            /// <summary>
            /// scale multiplies every value, digits sets the rounding, and suppressFirstMove sets
            /// the starting state of suppressMove.
            /// </summary>
            public PointConverter(TextWriter writer, float[] pointData, float scale, int digits, bool suppressFirstMove)
            {
                this.writer = writer;
                this.pointData = pointData;
                this.scale = scale;
                suppressMove = suppressFirstMove;
                this.digits = digits;
                numberFormat = new CultureInfo(NumberCultureName).NumberFormat;
                // The format's NumberDecimalDigits is set to the writing accuracy.
                numberFormat.NumberDecimalDigits = digits;
            }

            /// <summary>
            /// Writes records in order until the array ends or an unknown opcode is met; an unknown
            /// opcode stops writing instead of being skipped. Move, draw and dot records take three
            /// entries and go through the rounding-carry writers; arc records take five.
            /// </summary>
            public void ConvertPointsToLogoTransformed()
            {
                int i = 0;
                while (i < pointData.Length) {
                    if (pointData[i] == LogoMove) {
                        WriteMove(pointData[i + 1], pointData[i + 2], scale);
                        i += 3;
                    }
                    else if (pointData[i] == LogoDraw) {
                        WriteDraw(pointData[i + 1], pointData[i + 2], scale);
                        i += 3;
                    }
                    else if (pointData[i] == LogoPoint) {
                        WritePoint(pointData[i + 1], pointData[i + 2], scale);
                        i += 3;
                    }
                    else if (pointData[i] == LogoArc) {
                        // Arc values are scaled and written directly; they neither use nor update
                        // the carried remainders.
                        writer.WriteLine(ArcFormat,
                            (pointData[i + 1] * scale).ToString(numberFormat),
                            (pointData[i + 2] * scale).ToString(numberFormat),
                            (pointData[i + 3] * scale).ToString(numberFormat),
                            (pointData[i + 4] * scale).ToString(numberFormat));
                        i += 5;
                    }
                    else {
                        break;
                    }
                }
            }

            /// <summary>
            /// Writes a scaled move with rounding carry unless moves are still suppressed; a
            /// suppressed move leaves the remainders untouched.
            /// </summary>
            private void WriteMove(float x, float y, float factor)
            {
                if (!suppressMove) {
                    // Subtracting the remainder folds in the error of earlier rounding. Example
                    // with digits 0, scale 1 and X offsets 0.4, 0.4, 0.4 (Y 0): the first rounds
                    // to 0 and is skipped with remainder -0.4. The second becomes 0.8 and is
                    // written as 1 with remainder 0.2. The third becomes 0.2 and is skipped with
                    // remainder -0.2.
                    float exactX = x * factor - remainderX;
                    float exactY = y * factor - remainderY;
                    // A record that rounds to zero on both axes is not written. Its whole exact
                    // value becomes the negative remainder, so it is added to the next record.
                    if (Math.Round(exactX, digits) == 0.0) {
                        if (Math.Round(exactY, digits) == 0.0) {
                            remainderX = -exactX;
                            remainderY = -exactY;
                            return;
                        }
                    }
                    // Math.Round with a digit count rounds half to even, so at zero digits 0.5
                    // becomes 0 and 1.5 becomes 2.
                    float roundedX = (float)Math.Round(exactX, digits);
                    float roundedY = (float)Math.Round(exactY, digits);
                    writer.WriteLine(MoveFormat, roundedX.ToString(numberFormat), roundedY.ToString(numberFormat));
                    // The new remainder is how far the written value overshoots the exact one; the
                    // next record subtracts it.
                    remainderX = roundedX - exactX;
                    remainderY = roundedY - exactY;
                }
            }

            /// <summary>
            /// Writes a scaled draw with the same rounding carry as WriteMove and ends move
            /// suppression, so later moves are written.
            /// </summary>
            private void WriteDraw(float x, float y, float factor)
            {
                if (suppressMove) {
                    suppressMove = false;
                }
                float exactX = x * factor - remainderX;
                float exactY = y * factor - remainderY;
                // A draw that rounds to zero length is dropped and its exact offset carried
                // forward, as for moves.
                if (Math.Round(exactX, digits) == 0.0) {
                    if (Math.Round(exactY, digits) == 0.0) {
                        remainderX = -exactX;
                        remainderY = -exactY;
                        return;
                    }
                }
                float roundedX = (float)Math.Round(exactX, digits);
                float roundedY = (float)Math.Round(exactY, digits);
                writer.WriteLine(DrawFormat, roundedX.ToString(numberFormat), roundedY.ToString(numberFormat));
                remainderX = roundedX - exactX;
                remainderY = roundedY - exactY;
            }

            /// <summary>
            /// Writes a scaled dot with the same rounding carry and ends move suppression, as a
            /// draw does.
            /// </summary>
            private void WritePoint(float x, float y, float factor)
            {
                if (suppressMove) {
                    suppressMove = false;
                }
                float exactX = x * factor - remainderX;
                float exactY = y * factor - remainderY;
                if (Math.Round(exactX, digits) == 0.0) {
                    if (Math.Round(exactY, digits) == 0.0) {
                        remainderX = -exactX;
                        remainderY = -exactY;
                        return;
                    }
                }
                float roundedX = (float)Math.Round(exactX, digits);
                float roundedY = (float)Math.Round(exactY, digits);
                writer.WriteLine(PointFormat, roundedX.ToString(numberFormat), roundedY.ToString(numberFormat));
                remainderX = roundedX - exactX;
                remainderY = roundedY - exactY;
            }
        }
    }
}
