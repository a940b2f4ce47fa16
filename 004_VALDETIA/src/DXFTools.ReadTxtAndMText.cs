/*
 * Turns text DXF into the allObjec lists and turns MText strings into TrueType outlines. ReadTxt
 * walks the file two lines at a time and gathers every group code and value of the current entity
 * into a dictionary. It hands the finished group to AddDxfEntity when the next code-0 record
 * starts, and POLYLINE state lives in two ref variables until SEQEND. For MText, WriteEntityMText
 * calls ExplodeMTextString to split the string into lines, builds each line's outlines with
 * TTFText and moves them to the line's position. creatMText_new instead draws a single line
 * through creatText.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace VALDETIA
{
    internal partial class DXFTools
    {
        /// <summary>
        /// Reads the entities of a text DXF file into all: LINE, CIRCLE, ARC (angles in radians, as
        /// creatArc takes them), LWPOLYLINE, POLYLINE with its VERTEX records, SPLINE, TEXT, MTEXT
        /// and POINT, each with its layer. Other entities and sections are skipped.
        /// </summary>
        public void ReadTxt(string path, out allObjec all)
        {
            all = new allObjec();
            string[] lines = File.ReadAllLines(path);
            string type = null;
            Dictionary<int, List<string>> group = new Dictionary<int, List<string>>();
            Polyline openPolyline = null;
            bool openPolylineClosed = false;
            // Reads pairs: line i holds the group code and line i + 1 its value. A trailing odd
            // line is ignored, and a code line that isn't an integer skips the whole pair.
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                if (!int.TryParse(lines[i].Trim(), out code))
                    continue;
                string value = lines[i + 1].Trim();
                // Non-zero codes collect into lists, so repeated codes such as the 10/20 vertex
                // pairs of an LWPOLYLINE keep their file order.
                if (code != 0)
                {
                    if (!group.ContainsKey(code))
                        group[code] = new List<string>();
                    group[code].Add(value);
                    continue;
                }
                // An entity is built only when the next code-0 record arrives, so the last entity
                // needs a following 0 record, such as EOF. For example, 0/LINE, 8/Walls, 10/1,
                // 20/2, 11/3, 21/4 followed by 0/EOF adds a LINE from (1,2) to (3,4) on layer
                // Walls when 0/EOF is read.
                if (type != null)
                    AddDxfEntity(all, type, group, ref openPolyline, ref openPolylineClosed);
                type = value;
                group = new Dictionary<int, List<string>>();
            }
        }

        private static string DxfText(Dictionary<int, List<string>> group, int code, string defaultValue)
        {
            // Only the first value of a repeated code is used; a missing code gives defaultValue.
            return group.ContainsKey(code) ? group[code][0] : defaultValue;
        }

        private static float DxfNumber(Dictionary<int, List<string>> group, int code, float defaultValue)
        {
            // Parsed with the invariant culture, so a dot is the decimal separator on any machine
            // locale. A value that isn't a number makes float.Parse throw out of ReadTxt.
            return group.ContainsKey(code) ? float.Parse(group[code][0], CultureInfo.InvariantCulture) : defaultValue;
        }

        private static List<PointF> DxfPoints(Dictionary<int, List<string>> group)
        {
            List<PointF> points = new List<PointF>();
            // The i-th code 10 pairs with the i-th code 20, and any surplus in either list is
            // dropped. A group lacking either code gives an empty list.
            if (group.ContainsKey(10) && group.ContainsKey(20))
                for (int i = 0; i < group[10].Count && i < group[20].Count; i++)
                    points.Add(new PointF(float.Parse(group[10][i], CultureInfo.InvariantCulture), float.Parse(group[20][i], CultureInfo.InvariantCulture)));
            return points;
        }

        private static void AddDxfEntity(allObjec all, string type, Dictionary<int, List<string>> group, ref Polyline openPolyline, ref bool openPolylineClosed)
        {
            // Layer defaults to "0" and first defaults to (0,0) when codes 8, 10 or 20 are absent;
            // first is computed for every entity, even where it is unused.
            string layer = DxfText(group, 8, "0");
            PointF first = new PointF(DxfNumber(group, 10, 0), DxfNumber(group, 20, 0));
            switch (type)
            {
                case "LINE":
                    all.Lines1.Add(new Line { LayerName = layer, Frist = first, Second = new PointF(DxfNumber(group, 11, 0), DxfNumber(group, 21, 0)) });
                    break;
                case "CIRCLE":
                    all.Circles1.Add(new Circle { LayerName = layer, Center = first, R = DxfNumber(group, 40, 0) });
                    break;
                case "ARC":
                    // Degrees become radians, and a missing end angle defaults to 360, that is 2π.
                    // A start angle of 90 gives about 1.571.
                    all.Arcs1.Add(new Arc { LayerName = layer, Center = first, R = DxfNumber(group, 40, 0),
                        Start = DxfNumber(group, 50, 0) * Math.PI / 180, End = DxfNumber(group, 51, 360) * Math.PI / 180 });
                    break;
                case "LWPOLYLINE":
                    List<PointF> lwPoints = DxfPoints(group);
                    // flag 1: closed
                    if (((int)DxfNumber(group, 70, 0) & 1) == 1 && lwPoints.Count > 0)
                        lwPoints.Add(lwPoints[0]);
                    all.LWPolylines1.Add(new LWPolyline { LayerName = layer, PointFs1 = lwPoints });
                    break;
                case "POLYLINE":
                    // Each POLYLINE starts a new, empty point list for the later VERTEX records to
                    // fill. The object is already in Polylines1, so its points appear there as
                    // they are added.
                    openPolyline = new Polyline { LayerName = layer, PointFs1 = new List<PointF>() };
                    all.Polylines1.Add(openPolyline);
                    // flag 1: closed, the first vertex is added again at SEQEND
                    openPolylineClosed = ((int)DxfNumber(group, 70, 0) & 1) == 1;
                    break;
                case "VERTEX":
                    // A VERTEX outside a POLYLINE, or after its SEQEND, is ignored; the vertex's
                    // own layer is not used.
                    if (openPolyline != null)
                        openPolyline.PointFs1.Add(first);
                    break;
                case "SEQEND":
                    if (openPolyline != null && openPolylineClosed && openPolyline.PointFs1.Count > 0)
                        openPolyline.PointFs1.Add(openPolyline.PointFs1[0]);
                    openPolyline = null;
                    break;
                case "SPLINE":
                    // Degree defaults to 3. Control points come from codes 10/20, knots from every
                    // code 40 and weights from every code 41, in file order.
                    Spline spline = new Spline { LayerName = layer, Flag = (int)DxfNumber(group, 70, 0), Degree = (short)DxfNumber(group, 71, 3),
                        Controllist = DxfPoints(group), Knotslist = new List<double>(), Weightlist = new List<double>() };
                    // Flag bit value 1 marks a closed spline and bit value 2 a periodic one; for
                    // example, flag 11 sets both.
                    spline.IsClosed = (spline.Flag & 1) == 1;
                    spline.IsClosedPeriodic = (spline.Flag & 2) == 2;
                    if (group.ContainsKey(40))
                        foreach (string knot in group[40])
                            spline.Knotslist.Add(double.Parse(knot, CultureInfo.InvariantCulture));
                    if (group.ContainsKey(41))
                        foreach (string weight in group[41])
                            spline.Weightlist.Add(double.Parse(weight, CultureInfo.InvariantCulture));
                    all.Splines1.Add(spline);
                    break;
                case "TEXT":
                    // Height and width factor default to 1 and the style name to STANDARD when
                    // their codes are missing.
                    all.Text1.Add(new TextDXF { LayerName = layer, Message1 = DxfText(group, 1, ""), OnePoint = first,
                        Height1 = DxfNumber(group, 40, 1), WidthScal = DxfNumber(group, 41, 1), Angle1 = DxfNumber(group, 50, 0),
                        AngleAndroll = DxfNumber(group, 51, 0), Textgen1 = (int)DxfNumber(group, 71, 0), Name1 = DxfText(group, 7, "STANDARD") });
                    break;
                case "MTEXT":
                    // MTEXT keeps its text in code 3 chunks followed by a final code 1 chunk, and
                    // they are joined in that order. The width defaults to 0 here, unlike TEXT.
                    all.Mtexts1.Add(new MText { LayerName = layer, Message1 = string.Concat(group.ContainsKey(3) ? string.Concat(group[3]) : "", DxfText(group, 1, "")),
                        OnePoint = first, Height1 = DxfNumber(group, 40, 1), WidthScal = DxfNumber(group, 41, 0), Angle1 = DxfNumber(group, 50, 0),
                        Interlin = DxfNumber(group, 44, 1), StyleName = DxfText(group, 7, "STANDARD") });
                    break;
                case "POINT":
                    // POINT keeps only its coordinates; its layer is dropped.
                    all.PointFs1.Add(first);
                    break;
            }
        }

        /// <summary>
        /// Splits an MText string into its lines (\P breaks a line) with the formatting taken out:
        /// braces, \X...; codes (font, height, colour...), \L \O \K switches; \~ is a space and
        /// \\ \{ \} the characters. Each line is one TextInfo in the MText's style and height.
        /// </summary>
        private ArrayList ExplodeMTextString(ref ETLMText ety)
        {
            ArrayList infos = new ArrayList();
            string s = ety.TextString ?? "";
            StringBuilder line = new StringBuilder();
            // Example: for {\fArial|b0;Big}\PTwo\~end the braces are dropped and \fArial|b0; is
            // skipped up to its ';'. \P then closes the line Big, and \~ gives a space, so the two
            // lines are Big and Two end.
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '{' || c == '}')
                    continue;
                // A backslash that is the last character fails the length check and is kept as
                // text.
                if (c == '\\' && i + 1 < s.Length)
                {
                    char code = s[++i];
                    if (code == 'P')
                    {
                        infos.Add(new TextInfo(ety.TextStyle, FontStyle.Regular, line.ToString(), ety.TextHeight, 1, true));
                        line.Length = 0;
                    }
                    else if (code == '~')
                        line.Append(' ');
                    else if (code == '\\' || code == '{' || code == '}')
                        line.Append(code);
                    else if ("LlOoKk".IndexOf(code) < 0 && s.IndexOf(';', i) >= 0)
                        i = s.IndexOf(';', i);
                    // continue skips the code character. For codes such as \f or \H the index now
                    // sits on the ';', so the next character read is the one after it. A code with
                    // no later ';' loses only its letter.
                    continue;
                }
                line.Append(c);
            }
            // The text after the last \P always becomes a line, so a string with no breaks yields
            // one TextInfo and an empty string yields one empty line.
            infos.Add(new TextInfo(ety.TextStyle, FontStyle.Regular, line.ToString(), ety.TextHeight, 1, true));
            return infos;
        }

        /// <summary>
        /// The outlines of one MText line: the line's text in its font and height, as creatText
        /// draws a TEXT, put offsetY below the insertion point (x, y) across the text direction
        /// and turned by angle (degrees) about that point.
        /// </summary>
        private List<List<PointF>> creatMText_new(TextInfo info, float angle, float x, float y, double offsetY)
        {
            // Example: angle 90 with offsetY 5 moves the point to (x - 5, y); angle 0 moves it to
            // (x, y + 5).
            double a = angle * Math.PI / 180;
            TextDXF line = new TextDXF
            {
                Message1 = info.text,
                Name1 = info.fontName,
                Height1 = (float)info.height,
                WidthScal = 1,
                Angle1 = angle,
                OnePoint = new PointF((float)(x - offsetY * Math.Sin(a)), (float)(y + offsetY * Math.Cos(a)))
            };
            return creatText(line);
        }

        /// <summary>
        /// The TrueType outlines (LORDERIAPolyDraw) of each line of the MText, one list a line;
        /// line i starts at linePos moved down by i line pitches (text height * spacing * 5/3).
        /// textInfos receives the lines.
        /// </summary>
        private ArrayList WriteEntityMText(ETLMText ety, LORDERIAPointEx linePos, float scale, ref ArrayList textInfos)
        {
            // textInfos is replaced by the new list, not appended to.
            textInfos = ExplodeMTextString(ref ety);
            ArrayList result = new ArrayList();
            // For text height 2.5 and spacing factor 1 the pitch is about 4.167, so the third line
            // (i = 2) sits 8.333 * scale below linePos.
            double pitch = ety.TextHeight * ety.SpacingFac * 5 / 3;
            for (int i = 0; i < textInfos.Count; i++)
            {
                TextInfo info = (TextInfo)textInfos[i];
                ArrayList outlines = null;
                // Blank lines get no outlines but still take their line slot, so the lines after
                // them keep their spacing. A null from GetOutlines, which it returns after an
                // exception, is also replaced by an empty list.
                if (info.text.Trim() != "")
                    outlines = new TTFText(info.GetFontFaceName(), info.GetFontStyle(), info.text, info.height * scale).GetOutlines();
                if (outlines == null)
                    outlines = new ArrayList();
                foreach (LORDERIAPolyDraw poly in outlines)
                    foreach (LORDERIAPointEx p in poly.PointList)
                    {
                        // The outline points already come at height * scale, so only the pitch is
                        // scaled here; linePos itself is added unscaled.
                        p.X += linePos.X;
                        p.Y += linePos.Y - pitch * i * scale;
                    }
                result.Add(outlines);
            }
            return result;
        }
    }
}
