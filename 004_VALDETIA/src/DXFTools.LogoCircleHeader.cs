using System.Collections;
using System;
using System.IO;
using TorvaTo;
using System.Runtime.Serialization;
using System.Globalization;
using System.Text;


namespace VALDETIA
{
    internal partial class DXFTools
    {



        public partial class LORDERIAUtility
        {

            /// <summary>
            /// Finds the overall extents (lower-left and upper-right points) of all entities in a given list
            /// </summary>
            /// <param name="entityList">list of LORDERIAEntities</param>
            /// <param name="lowerLeftPt">Output: contains the lower-left point of the bounding box</param>
            /// <param name="upperRightPt">Output: contains the upper-right point of the bounding box</param>
            /// <returns>bool: true if the extents have been found (it's a success)</returns>
            public static bool FindExtents(ArrayList entityList, DXFTools.LORDERIAPointEx lowerLeftPt, DXFTools.LORDERIAPointEx upperRightPt)
            {
                DXFTools.LORDERIAPointEx entityLowerLeftPt = new DXFTools.LORDERIAPointEx();
                DXFTools.LORDERIAPointEx entityUpperRightPt = new DXFTools.LORDERIAPointEx();
                //initial pass
                bool bInitialPass = true;
                foreach (DXFTools.LORDERIAEntity
                curEntity in entityList)
                {
                    if (bInitialPass == true)
                    {
                        //initialize values for extents to be set
                        bInitialPass = false;
                        // Infinity sentinels make the first Min and Max take the entity's own
                        // values, whatever their sign.
                        lowerLeftPt.X = Double.PositiveInfinity;
                        lowerLeftPt.Y = Double.PositiveInfinity;
                        upperRightPt.X = Double.NegativeInfinity;
                        upperRightPt.Y = Double.NegativeInfinity;
                    }
                    // Entities that report no extents are skipped, so they neither widen the box
                    // nor reset it.
                    if (curEntity.FindExtents(entityLowerLeftPt, entityUpperRightPt))
                    {
                        lowerLeftPt.X = System.Math.Min(lowerLeftPt.X, entityLowerLeftPt.X);
                        lowerLeftPt.Y = System.Math.Min(lowerLeftPt.Y, entityLowerLeftPt.Y);
                        upperRightPt.X = System.Math.Max(upperRightPt.X, entityUpperRightPt.X);
                        upperRightPt.Y = System.Math.Max(upperRightPt.Y, entityUpperRightPt.Y);
                    }
                }
                // The result is false for an empty list, or when no entity reported extents,
                // because the infinity sentinels would still be in place.
                return (((bInitialPass != true) && !lowerLeftPt.X.Equals(Double.PositiveInfinity) && !lowerLeftPt.Y.Equals(Double.PositiveInfinity) && !upperRightPt.X.Equals(Double.NegativeInfinity) && !upperRightPt.Y.Equals(Double.NegativeInfinity)));
            }

            /// <summary>
            /// Finds the overall extents (lower-left and upper-right points) of all entities in a given list in all three dimensions
            /// </summary>
            /// <param name="entityList">list of LORDERIAEntities</param>
            /// <param name="lowerLeftPt">Output: contains the lower-left point of the bounding box</param>
            /// <param name="upperRightPt">Output: contains the upper-right point of the bounding box</param>
            /// <returns>bool: true if the extents have been found (it's a success)</returns>
            public static bool FindExtents3D(ArrayList entityList, DXFTools.LORDERIAPointEx lowerLeftPt, DXFTools.LORDERIAPointEx upperRightPt)
            {
                DXFTools.LORDERIAPointEx entityLowerLeftPt = new DXFTools.LORDERIAPointEx();
                DXFTools.LORDERIAPointEx entityUpperRightPt = new DXFTools.LORDERIAPointEx();
                //initial pass
                bool bInitialPass = true;
                foreach (DXFTools.LORDERIAEntity
                curEntity in entityList)
                {
                    if (bInitialPass == true)
                    {
                        //initialize values for extents to be set
                        bInitialPass = false;
                        // Z uses the same sentinel scheme as X and Y.
                        lowerLeftPt.X = Double.PositiveInfinity;
                        lowerLeftPt.Y = Double.PositiveInfinity;
                        lowerLeftPt.Z = Double.PositiveInfinity;
                        upperRightPt.X = Double.NegativeInfinity;
                        upperRightPt.Y = Double.NegativeInfinity;
                        upperRightPt.Z = Double.NegativeInfinity;
                    }
                    if (curEntity.FindExtents3D(entityLowerLeftPt, entityUpperRightPt))
                    {
                        lowerLeftPt.X = System.Math.Min(lowerLeftPt.X, entityLowerLeftPt.X);
                        lowerLeftPt.Y = System.Math.Min(lowerLeftPt.Y, entityLowerLeftPt.Y);
                        lowerLeftPt.Z = System.Math.Min(lowerLeftPt.Z, entityLowerLeftPt.Z);
                        upperRightPt.X = System.Math.Max(upperRightPt.X, entityUpperRightPt.X);
                        upperRightPt.Y = System.Math.Max(upperRightPt.Y, entityUpperRightPt.Y);
                        upperRightPt.Z = System.Math.Max(upperRightPt.Z, entityUpperRightPt.Z);
                    }
                }
                return (((bInitialPass != true) && !lowerLeftPt.X.Equals(Double.PositiveInfinity) && !lowerLeftPt.Y.Equals(Double.PositiveInfinity) && !upperRightPt.X.Equals(Double.NegativeInfinity) && !upperRightPt.Y.Equals(Double.NegativeInfinity)));
            }
            /// <summary>
            /// Scales the entities in the given list relative to the center of the drawing.
            /// </summary>
            /// <param name="entityList">Entities to scale</param>
            /// <param name="scaleX">x scale factor</param>
            /// <param name="scaleY">y scale factor</param>
            public static void ScaleRelativeToCenterOfDrawing(ArrayList entityList, double scaleX, double scaleY)
            {
                //make an initial pass to find the boundaries of all the entities
                DXFTools.LORDERIAPointEx lowerLeft = new DXFTools.LORDERIAPointEx();
                DXFTools.LORDERIAPointEx upperRight = new DXFTools.LORDERIAPointEx();

                DXFTools.LORDERIAPointEx entityLowerLeftPt = new DXFTools.LORDERIAPointEx();
                DXFTools.LORDERIAPointEx entityUpperRightPt = new DXFTools.LORDERIAPointEx();
                DXFTools.LORDERIAPointEx drawingCenter = new DXFTools.LORDERIAPointEx();
                //initial pass
                bool bInitialPass = true;
                foreach (DXFTools.LORDERIAEntity
                curEntity in entityList)
                {
                    if (bInitialPass == true)
                    {
                        //initialize values for extents to be set
                        bInitialPass = false;
                        lowerLeft.X = Double.PositiveInfinity;
                        lowerLeft.Y = Double.PositiveInfinity;
                        upperRight.X = Double.NegativeInfinity;
                        upperRight.Y = Double.NegativeInfinity;
                    }
                    if (curEntity.FindExtents(entityLowerLeftPt, entityUpperRightPt))
                    {
                        lowerLeft.X = System.Math.Min(lowerLeft.X, entityLowerLeftPt.X);
                        lowerLeft.Y = System.Math.Min(lowerLeft.Y, entityLowerLeftPt.Y);
                        upperRight.X = System.Math.Max(upperRight.X, entityUpperRightPt.X);
                        upperRight.Y = System.Math.Max(upperRight.Y, entityUpperRightPt.Y);
                    }
                }
                // If entities exist but none reports extents, the sentinels remain, and positive
                // plus negative infinity gives NaN for the center. With an empty list the center
                // is never used, because the second loop does not run.
                drawingCenter.X = (lowerLeft.X + upperRight.X) / 2;
                drawingCenter.Y = (lowerLeft.Y + upperRight.Y) / 2;


                //scale the points as necessary
                DXFTools.LORDERIAPointEx baseZeroPt = new DXFTools.LORDERIAPointEx();
                baseZeroPt.X = 0;
                baseZeroPt.Y = 0;
                foreach (DXFTools.LORDERIAEntity
                curEntity in entityList)
                {
                    // Moving the center to the origin, scaling, then moving back scales about the
                    // drawing center rather than about the origin. With center (10,10), a point at
                    // (12,10) and scale 2 becomes (2,0), then (4,0), then (14,10). Changing the
                    // order of these three calls would scale about the origin instead.
                    curEntity.SetNewPos(drawingCenter, baseZeroPt);
                    curEntity.SetNewScaleFac(scaleX, scaleY);
                    curEntity.SetNewPos(baseZeroPt, drawingCenter);
                }
            }

            public static ArrayList ConvertCbnToShapes(float[] cbnData)
            {
                float curPositionX = 0;
                float curPositionY = 0;
                ArrayList shapes = new ArrayList();
                DXFTools.LORDERIAPolyLine curPolyLine = null;

                // Each record is a code followed by two values, so the loop steps by three; an arc
                // record carries two more values, which the extra step further down skips.
                for (int cbnIndex = 0; cbnIndex < cbnData.Length; cbnIndex += 3)
                {
                    float curRelativeX = cbnData[cbnIndex + 1];
                    float curRelativeY = cbnData[cbnIndex + 2];
                    if (cbnData[cbnIndex] == 41)//polyline segment
                    {
                        if (curPolyLine == null)
                        {
                            curPolyLine = new DXFTools.LORDERIAPolyLine();
                            shapes.Add(curPolyLine);
                            // A new polyline begins at the pen position before this segment is
                            // applied, so every polyline created here has at least two vertices.
                            curPolyLine.VerticesAray.Add(new DXFTools.LORDERIAVertex(curPositionX, curPositionY));
                        }
                        curPositionX += curRelativeX;
                        curPositionY += curRelativeY;
                        curPolyLine.VerticesAray.Add(new DXFTools.LORDERIAVertex(curPositionX, curPositionY));
                    }
                    else if (cbnData[cbnIndex] == 40)//point segment
                    {
                        //break polyline
                        curPolyLine = null;
                        curPositionX += curRelativeX;
                        curPositionY += curRelativeY;
                    }
                    else if (cbnData[cbnIndex] == 42)//arc
                    {
                        //break polyline
                        curPolyLine = null;
                        // The arc starts at the current pen position; its end and center values
                        // are offsets from that position, not absolute coordinates.
                        DXFTools.LORDERIAArc arc = ArcFromCbn(curPositionX, curPositionY, cbnData[cbnIndex + 1], cbnData[cbnIndex + 2],
                            cbnData[cbnIndex + 3], cbnData[cbnIndex + 4]);
                        // The pen moves to the arc's end using the end offset, so a following
                        // segment continues from where the arc finished.
                        curPositionX += curRelativeX;
                        curPositionY += curRelativeY;
                        shapes.Add(arc);
                        // Together with the loop's own step of three, this makes an arc record
                        // consume five values: code, end offset X and Y, center offset X and Y.
                        cbnIndex += 2;
                    }
                }
                for (int i = 0; i < shapes.Count; i++)
                {
                    DXFTools.LORDERIAEntity curEntity = (DXFTools.LORDERIAEntity)shapes[i];
                    if (curEntity.EntityType == DXFTools.EN_EntityType.POLYLINE)
                    {
                        ArrayList vertices = ((DXFTools.LORDERIAPolyLine)curEntity).VerticesAray;
                        // A polyline counts as closed only when its first and last vertices match
                        // exactly; Flag 1 marks it closed. Because each polyline has at least two
                        // vertices, the first and last are always different entries.
                        if (((DXFTools.LORDERIAVertex)vertices[0]).Vertex.X == ((DXFTools.LORDERIAVertex)vertices[vertices.Count - 1]).Vertex.X &&
                            ((DXFTools.LORDERIAVertex)vertices[0]).Vertex.Y == ((DXFTools.LORDERIAVertex)vertices[vertices.Count - 1]).Vertex.Y)
                        {
                            ((DXFTools.LORDERIAPolyLine)curEntity).Flag = 1;
                        }
                    }
                }
                return shapes;
            }



            /// <summary>
            /// Reads the LOGO file data and returns an array of floats that contains the file data.
            /// </summary>
            /// <param name="fileName">Logo file name to read</param>
            /// <param name="cbnData">output that contains the numeric data from the file.</param>
            /// <param name="boundary">Input/Output array: contains: xllbound, yllbound, xurbound, yurbound</param>
            /// <returns>True: if operation was successful, False: if operation failed</returns>

            public static bool ReadLogoFile(string fileName, out float[] cbnData, float[] boundary)
            {
                bool bRetVal = false;
                StreamReader reader = null;
                try
                {
                    // A null or missing file gives false with empty data and leaves the boundary
                    // array untouched.
                    if (fileName != null && File.Exists(fileName))
                    {
                        reader = new StreamReader(fileName);
                        //remember current culture
                        System.Globalization.CultureInfo oldCulture = System.Globalization.CultureInfo.CurrentCulture;
                        //set culture to en-us to be consistent with the c# functionality that not  culture aware
                        System.Globalization.CultureInfo aEnUS = new System.Globalization.CultureInfo("en-US");
                        // Parsing below uses CurrentCulture, so switching to en-US makes '.' the
                        // decimal separator whatever the user's regional settings are.
                        System.Threading.Thread.CurrentThread.CurrentCulture = aEnUS;
                        try
                        {
                            ReadLogoFile(reader, out cbnData, boundary);
                        }
                        finally
                        {
                            // The caller's culture is restored once parsing has finished.
                            System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
                        }
                        bRetVal = true;
                    }
                    else
                    {
                        cbnData = new float[0];
                        bRetVal = false;
                    }
                }
                catch (FormatException)
                {
                    cbnData = new float[0];
                    bRetVal = false;
                }
                catch (IOException)
                {

                    // The out parameter must be assigned on every path, so an I/O failure also
                    // yields an empty array.
                    cbnData = new float[0];
                    bRetVal = false;
                }
                finally
                {
                    if (reader != null)
                    {
                        // The reader is closed on every path, including when an exception occurs.
                        reader.Close();
                    }
                }
                return bRetVal;
            }
            private static bool ReadLogoFile(StreamReader reader, out float[] cbnData, float[] boundary)
            {
                bool bRetVal = true;
                //dims
                DXFTools.LORDERIAPointEx minPt = new DXFTools.LORDERIAPointEx();
                DXFTools.LORDERIAPointEx maxPt = new DXFTools.LORDERIAPointEx();
                minPt.X = Double.PositiveInfinity;
                minPt.Y = Double.PositiveInfinity;
                maxPt.X = Double.NegativeInfinity;
                maxPt.Y = Double.NegativeInfinity;
                // This buffer is reused for every line. GetLogoData clears only the keyword slot,
                // so slots a shorter line does not fill keep the values from an earlier line.
                string[] logoData = new string[5] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
                DXFTools.LORDERIAPointEx lastPoint = new LORDERIAPointEx();
                ArrayList cbnList = new ArrayList();
                string curSegment = ReadLineFromLogo(reader);
                while (curSegment != null)
                {
                    GetLogoData(curSegment, logoData);
                    // Keywords are matched without regard to case. Blank lines, comment lines and
                    // unknown keywords fall through to the default branch and add nothing.
                    switch (logoData[0].ToUpper(CultureInfo.CurrentCulture))
                    {
                        case "MOVE":
                        case "MOV":
                            cbnList.Add(40.0f);
                            float curX1 = Convert.ToSingle(logoData[1], CultureInfo.CurrentCulture);
                            float curY1 = Convert.ToSingle(logoData[2], CultureInfo.CurrentCulture);
                            cbnList.Add(curX1);
                            cbnList.Add(curY1);
                            // lastPoint accumulates the relative offsets into an absolute pen
                            // position, which is used only to compute the boundary. A move shifts
                            // the pen but does not widen the bounds.
                            lastPoint.X += curX1;
                            lastPoint.Y += curY1;
                            break;
                        case "DRAW":
                        case "DW":
                            // Both the start and the end of each draw are added to the bounds, so
                            // a draw made straight after a move still counts its starting point.
                            SetMaxMin(lastPoint, minPt, maxPt);
                            cbnList.Add(41.0f);
                            float curX2 = Convert.ToSingle(logoData[1], CultureInfo.CurrentCulture);
                            float curY2 = Convert.ToSingle(logoData[2], CultureInfo.CurrentCulture);
                            cbnList.Add(curX2);
                            cbnList.Add(curY2);
                            lastPoint.X += curX2;
                            lastPoint.Y += curY2;
                            SetMaxMin(lastPoint, minPt, maxPt);
                            break;
                        case "ARC":
                        case "A":
                            cbnList.Add(42.0f);
                            float arcEndX = Convert.ToSingle(logoData[1], CultureInfo.CurrentCulture);
                            float arcEndY = Convert.ToSingle(logoData[2], CultureInfo.CurrentCulture);
                            float arcCenterX = Convert.ToSingle(logoData[3], CultureInfo.CurrentCulture);
                            float arcCenterY = Convert.ToSingle(logoData[4], CultureInfo.CurrentCulture);
                            cbnList.Add(arcEndX);
                            cbnList.Add(arcEndY);
                            cbnList.Add(arcCenterX);
                            cbnList.Add(arcCenterY);
                            lastPoint.X += arcEndX;
                            lastPoint.Y += arcEndY;
                            break;
                        default:
                            break;

                    }
                    curSegment = ReadLineFromLogo(reader);
                }
                // The list holds boxed floats, because every value was added as a float, so
                // unboxing with a float cast succeeds.
                cbnData = new float[cbnList.Count];
                for (int i = 0; i < cbnList.Count; i++)
                {
                    float curValue =(float)cbnList[i];
                    cbnData[i] = curValue;
                }
                // If the file holds no draw, the boundary keeps the infinity sentinels; casting
                // them to float leaves them infinite.
                boundary[0] = (float)minPt.X;
                boundary[1] = (float)minPt.Y;
                boundary[2] = (float)maxPt.X;
                boundary[3] = (float)maxPt.Y;
                return bRetVal;
            }
            private static void SetMaxMin(DXFTools.LORDERIAPointEx pointLast, DXFTools.LORDERIAPointEx minPoint, DXFTools.LORDERIAPointEx maxPoint)
            {
                if (pointLast.X > maxPoint.X)
                {
                    maxPoint.X = pointLast.X;
                }
                if (pointLast.X < minPoint.X)
                {
                    minPoint.X = pointLast.X;
                }
                if (pointLast.Y > maxPoint.Y)
                {
                    maxPoint.Y = pointLast.Y;
                }
                if (pointLast.Y < minPoint.Y)
                {
                    minPoint.Y = pointLast.Y;
                }
            }
            private static string ReadLineFromLogo(StreamReader reader)
            {
                string line = string.Empty;
                line = reader.ReadLine();
                if (line != null)
                {
                    // Trimming lets the comment check and keyword matching work on lines that
                    // begin with whitespace.
                    line = line.Trim();
                }
                return line;
            }

            private static DXFTools.LORDERIAArc ReadEntityArc(string[] logoData, DXFTools.LORDERIAPointEx pointLast)
            {
                DXFTools.LORDERIAArc arc = new LORDERIAArc();
                float endX = Convert.ToSingle(logoData[1], CultureInfo.CurrentCulture);
                float endY = Convert.ToSingle(logoData[2], CultureInfo.CurrentCulture);
                float centerX = Convert.ToSingle(logoData[3], CultureInfo.CurrentCulture);
                float centerY = Convert.ToSingle(logoData[4], CultureInfo.CurrentCulture);

                // The center is taken relative to pointLast, which must hold the absolute start of
                // the arc.
                DXFTools.LORDERIAPointEx center = new DXFTools.LORDERIAPointEx(pointLast.X + centerX, pointLast.Y + centerY);
                arc.CenterPoint = center;
                // The radius is the length of the center offset, which is the distance from the
                // start point to the center.
                arc.Radius = (float)Math.Sqrt(Math.Pow(centerX, 2) + Math.Pow(centerY, 2));
                arc.EndMajorPoint.X = arc.Radius;
                arc.EndMajorPoint.Y = 0;
                arc.RatioMinorMajor = 1;
                // Both vectors are taken from the center: to the start point (the negated center
                // offset) and to the end point (the end offset minus the center offset).
                int direction = ArcDirection(-centerX, -centerY, endX - centerX, endY - centerY);
                switch (direction)
                {
                    // When ArcDirection reports a collinear case, no arc is built and pointLast is
                    // left unchanged.
                    case -1://collinear
                        return null;
                    case 1://CCW
                        // The start angle is normalized into [0, 2π).
                        double sCCW = Math.Atan2(-centerY, -centerX);
                        while (sCCW < 0)
                        {
                            sCCW += 2 * Math.PI;
                        }
                        double eCCW = Math.Atan2(endY - centerY, endX - centerX);
                        // After these two loops the end angle lies in (start − 2π, start], so a
                        // CCW arc runs downward from StartParam. For example, with start 0.5 and
                        // end 0.2 the end stays 0.2, while an end of 0.8 becomes 0.8 − 2π.
                        while (sCCW > eCCW)
                        {
                            eCCW += 2 * Math.PI;
                        }
                        while (sCCW < eCCW)
                        {
                            eCCW -= 2 * Math.PI;
                        }
                        arc.StartParam = (float)sCCW;
                        arc.EndParam = eCCW;
                        break;
                    case 2://CW
                        double sCW = Math.Atan2(-centerY, -centerX);
                        while (sCW < 0)
                        {
                            sCW += 2 * Math.PI;
                        }
                        double eCW = Math.Atan2(endY - centerY, endX - centerX);
                        // For CW the end angle is raised into [start, start + 2π).
                        while (eCW < sCW)
                        {
                            eCW += 2 * Math.PI;
                        }
                        arc.StartParam = (float)sCW;
                        arc.EndParam = (float)eCW;
                        break;
                    // When the end point lies directly opposite the start, no arc is produced.
                    case 3://E2 on 180 degrees from E1
                        return null;
                }
                // pointLast advances to the arc's end only when an arc is returned.
                pointLast.X += endX;
                pointLast.Y += endY;
                return arc;
            }
            private static void GetLogoData(string seg, string[] logoData)
            {
                char[] sep = new char[3] { ',', ' ', '\t' };
                int index = 0;
                // An empty line, or a line starting with '!', leaves the keyword empty so that the
                // caller ignores it.
                if (seg.Length > 0 && (seg[0] != '!'))
                {
                    logoData[0] = string.Empty;
                    // Commas, spaces and tabs all separate fields. Runs of separators produce
                    // empty strings, and those are skipped so they do not take up a slot.
                    string[] logoSegs = seg.Split(sep);
                    for (int i = 0; i < logoSegs.Length; i++)
                    {
                        if (logoSegs[i] != "")
                        {
                            logoData[index] = logoSegs[i];
                            index++;
                        }
                    }
                }
                else
                    logoData[0] = string.Empty;
            }


            public static DXFTools.LORDERIAArc ArcFromCbn(double currentX, double currentY, double relativeEndX, double relativeEndY,
                double relativeCenterX, double relativeCenterY)
            {
                DXFTools.LORDERIAArc arc = new LORDERIAArc();
                // ArcDirection uses the same vector convention as in ReadEntityArc: center→start
                // and center→end.
                int direction = ArcDirection(-relativeCenterX, -relativeCenterY, relativeEndX - relativeCenterX, relativeEndY - relativeCenterY);
                arc.CenterPoint = new DXFTools.LORDERIAPointEx(currentX + relativeCenterX, currentY + relativeCenterY);
                arc.Radius = (float)System.Math.Sqrt(relativeCenterX * relativeCenterX + relativeCenterY * relativeCenterY);
                // A major-axis vector along +X with length equal to the radius, combined with a
                // ratio of 1, makes a circular arc expressed as an elliptical one.
                arc.EndMajorPoint.X = arc.Radius;
                arc.EndMajorPoint.Y = 0;
                arc.RatioMinorMajor = 1;
                switch (direction)
                {
                    case 1://CCW sa > ea
                        // Here the start angle stays in Atan2's range (−π, π] and is not shifted
                        // to be non-negative.
                        arc.StartParam = (float)System.Math.Atan2(-relativeCenterY, -relativeCenterX);
                        float endParCCW = (float)System.Math.Atan2(relativeEndY - relativeCenterY, relativeEndX - relativeCenterX);
                        // The first loop lifts the end angle above the start, and the second
                        // brings it back down, so the end ends up in (start − 2π, start].
                        while (endParCCW < arc.StartParam)
                        {
                            endParCCW += (2 * (float)Math.PI);
                        }
                        while (endParCCW > arc.StartParam)
                        {
                            endParCCW -= (2 * (float)Math.PI);
                        }
                        arc.EndParam = endParCCW;
                        break;
                    case 2://CW sa < ea
                        arc.StartParam = (float)System.Math.Atan2(-relativeCenterY, -relativeCenterX);
                        float endParCW = (float)System.Math.Atan2(relativeEndY - relativeCenterY, relativeEndX - relativeCenterX);
                        // The mirror of the CCW case: the end ends up in [start, start + 2π).
                        while (endParCW > arc.StartParam)
                        {
                            endParCW -= (2 * (float)Math.PI);
                        }
                        while (endParCW < arc.StartParam)
                        {
                            endParCW += (2 * (float)Math.PI);
                        }
                        arc.EndParam = endParCW;
                        break;
                    // For any other direction value, StartParam and EndParam keep whatever the
                    // LORDERIAArc constructor set.
                    default:
                        break;
                }
                return arc;
            }
            public static DXFTools.EN_UnitType ConvertStringUnitToEnum(string strUnit)
            {
                // Matching ignores case, and any unrecognized name yields UNITLESS. A null strUnit
                // throws here.
                string strUpperUnit = strUnit.ToUpper();
                DXFTools.EN_UnitType unit = DXFTools.EN_UnitType.UNITLESS;
                switch (strUpperUnit)
                {
                    case "UNITLESS":
                        unit = DXFTools.EN_UnitType.UNITLESS;
                        break;
                    case "INCHES":
                        unit = DXFTools.EN_UnitType.INCHES;
                        break;
                    case "FEET":
                        unit = DXFTools.EN_UnitType.FEET;
                        break;
                    case "MILES":
                        unit = DXFTools.EN_UnitType.MILES;
                        break;
                    case "MILIMETERS":
                        unit = DXFTools.EN_UnitType.MILIMETERS;
                        break;
                    case "CENTIMETERS":
                        unit = DXFTools.EN_UnitType.CENTIMETERS;
                        break;
                    case "METERS":
                        unit = DXFTools.EN_UnitType.METERS;
                        break;
                    case "MICROINCHES":
                        unit = DXFTools.EN_UnitType.MICROINCHES;
                        break;
                    case "MILS":
                        unit = DXFTools.EN_UnitType.MILS;
                        break;
                    case "YARDS":
                        unit = DXFTools.EN_UnitType.YARDS;
                        break;
                    case "ANGSTROMS":
                        unit = DXFTools.EN_UnitType.ANGSTROMS;
                        break;
                    case "NANOMETERS":
                        unit = DXFTools.EN_UnitType.NANOMETERS;
                        break;
                    case "MICRONS":
                        unit = DXFTools.EN_UnitType.MICRONS;
                        break;
                    case "DECIMETERS":
                        unit = DXFTools.EN_UnitType.DECIMETERS;
                        break;
                    case "DECAMETERS":
                        unit = DXFTools.EN_UnitType.DECAMETERS;
                        break;
                }
                return unit;
            }
        }



        [Serializable()]
        public class WriterFileType: ISerializable
        {
            private string name;		//ex DXF,etc
            private string description;
            private string filterDes;		//used by DocBox
            private string fileExt;
            private string writeComp;
            private string writeInstanceName;	//DXF
            /// <summary>
            /// Name of the type of the file ex. DXF
            /// </summary>
            public string TypeName
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }
            /// <summary>
            /// File extension ex "DXF"
            /// </summary>
            public string FileExtension
            {
                get
                {
                    return fileExt;
                }
                set
                {
                    fileExt = value;
                }
            }
            /// <summary>
            /// The description of the type ex "Acad Drawing Xchange Format"
            /// </summary>
            public string TypeDescription
            {
                get
                {
                    return description;
                }
                set
                {
                    description = value;
                }
            }
            /// <summary>
            /// The filter description used by the Docbox for File Saving ex "Acad DXF (*.dxf)"
            /// </summary>
            public string FilterDescription
            {
                get
                {
                    return filterDes;
                }
                set
                {
                    filterDes = value;
                }
            }
            /// <summary>
            /// Writer component name
            /// </summary>
            public string WriteComponentName
            {
                get
                {
                    return writeComp;
                }
                set
                {
                    writeComp = value;
                }
            }
            /// <summary>
            /// Writer component instance name ex "DXF"
            /// </summary>
            public string WriteInstanceName
            {
                get
                {
                    return writeInstanceName;
                }
                set
                {
                    writeInstanceName = value;
                }
            }

            public WriterFileType() 
            {
                name = "";
                description = "";
                filterDes = "";
                writeComp = "";
                fileExt = "";
            }
            /// <summary>
            /// The key names here must match those read in the serialization constructor.
            /// </summary>
            public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("description", description);
                info.AddValue("fileExt", fileExt);
                info.AddValue("filterDes", filterDes);
                info.AddValue("name", name);
                info.AddValue("writeComp", writeComp);
                info.AddValue("writeInstanceName", writeInstanceName);
            }
            protected WriterFileType(SerializationInfo info, StreamingContext context)
            {
                // Fields are read only when the current file version is at least
                // FirstModifiedVersion. Otherwise they stay null.
                if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
                {
                    description = info.GetString("description");
                    fileExt = info.GetString("fileExt");
                    filterDes = info.GetString("filterDes");
                    name = info.GetString("name");
                    writeComp = info.GetString("writeComp");
                    writeInstanceName = info.GetString("writeInstanceName");
                }
            }
        }
        
        [Serializable()]
        public class LORDERIACircle : LORDERIAEllipse
        {
            public double Radius
            {
                get
                {
                    // The radius is the length of the major-axis vector measured from the center.
                    return Math.Sqrt(Math.Pow(majorAxisEndPt.X, 2) + Math.Pow(majorAxisEndPt.Y, 2));
                }
                set
                {
                    // The axis direction is kept and only its length is changed. An axis of (3,4)
                    // set to radius 10 becomes (6,8).
                    double angle = Math.Atan2(majorAxisEndPt.Y, majorAxisEndPt.X);
                    this.majorAxisEndPt.X = value * Math.Cos(angle);
                    this.majorAxisEndPt.Y = value * Math.Sin(angle);
                }
            }
            public LORDERIACircle()
            {
                this.entityType = EN_EntityType.CIRCLE;
                this.minorByMajor = 1.0;
                startAngle = 0;
                endAngle = Math.PI * 2;
            }
            /// <summary>
            /// The axis and center points are cloned so that the copy does not share point objects
            /// with the original.
            /// </summary>
            public override object Clone()
            {
                LORDERIACircle circle = new LORDERIACircle();
                CopyEntityFields(circle);
                circle.entityType = entityType;
                circle.majorAxisEndPt = (LORDERIAPointEx)majorAxisEndPt.Clone();
                circle.centerPt = (LORDERIAPointEx)centerPt.Clone();
                circle.minorByMajor = minorByMajor;
                return circle;
            }
            public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
            {
                // Unequal factors permanently change the entity type to ELLIPTICALARC and hand
                // scaling to the ellipse logic. The circle-specific extents and rotation paths are
                // then no longer used.
                if (ScaleFacX != ScaleFacY)
                {
                    //circle has become an ellipse which means we need an arc entity
                    this.entityType = EN_EntityType.ELLIPTICALARC;
                    base.SetNewScaleFac(ScaleFacX, ScaleFacY);
                }
                else
                {
                    // With equal factors, scaling the center and the axis vector is enough, and
                    // the shape stays a circle.
                    base.centerPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
                    //center point scaled
                    base.majorAxisEndPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
                }
            }
            public override void SetNewAngle(double angle)
            {
                // When the entity type is ARC, only the center is rotated.
                if (this.entityType == EN_EntityType.ARC)
                {
                    base.centerPt.SetNewAngle(angle);
                }
                else
                {
                    base.SetNewAngle(angle);
                }
            }
            public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
            {
                // A circle's box is the center plus or minus the radius on both axes. This method
                // reports success whichever branch runs.
                if(entityType == EN_EntityType.CIRCLE)
                {
                    entityLowerLeftPt.X = centerPt.X - Radius;
                    entityLowerLeftPt.Y = centerPt.Y - Radius;
                    entityUpperRightPt.X = centerPt.X + Radius;
                    entityUpperRightPt.Y = centerPt.Y + Radius;
                }
                else
                {
                    base.FindExtents(entityLowerLeftPt, entityUpperRightPt);
                }
                return true;
            }
            public override System.Collections.ArrayList ADDProximityPoint(System.Collections.ArrayList proximityList)
            {
                // The center is added first, followed by the bottom, right, top and left points of
                // the circle, in that order.
                LORDERIAPointEx pt = centerPt;
                proximityList.Add(pt);
                proximityList.Add(new LORDERIAPointEx(pt.X, pt.Y - Radius));
                proximityList.Add(new LORDERIAPointEx(pt.X + Radius, pt.Y));
                proximityList.Add(new LORDERIAPointEx(pt.X, pt.Y + Radius));
                proximityList.Add(new LORDERIAPointEx(pt.X - Radius, pt.Y));
                return proximityList;
            }
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }
            protected LORDERIACircle(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }



        
        public class DynamicPropertyHolder : IDynamicProperties
        {
            private Hashtable hsTable = new Hashtable();
            /// <summary>
            /// Adds a new dynamic property with the given name.  By default the property has a null value.
            /// </summary>
            /// <param name="propertyName">The name of the new property</param>
            /// <returns>False if the property cannot be added</returns>
            public bool AddProperty(string propertyName)
            {
                // A name that already exists is rejected, so values are never silently
                // overwritten. A null name throws from the Hashtable.
                if (IsPropertyAdded(propertyName) == false)
                {
                    hsTable.Add(propertyName, null);
                    return true;
                }
                else
                    return false;
            }
            /// <summary>
            /// Adds a new dynamic property with the given name with the given value.
            /// </summary>
            /// <param name="propertyName">The name of the new property</param>
            /// <param name="val">The value of the new property</param>
            /// <returns>False if the property cannot be added</returns>
            public bool AddProperty(string propertyName, Object val)
            {
                if (hsTable.ContainsKey(propertyName) == false)
                {
                    hsTable.Add(propertyName, val);
                    return true;
                }
                else
                    return false;
            }
            /// <summary>
            /// Removes the given property from the entity
            /// </summary>
            /// <param name="propertyName">The name of the property to be removed</param>
            /// <returns>False if the property cannot be removed</returns>
            public bool RemoveProperty(string propertyName)
            {
                if (hsTable.ContainsKey(propertyName) == true)
                {
                    hsTable.Remove(propertyName);
                    return true;
                }
                else
                    return false;
            }
            /// <summary>
            /// Sets the value for a given property.
            /// </summary>
            /// <param name="propertyName">The name of the property</param>
            /// <param name="val">The value to be set</param>
            /// <returns>False if the property cannot be set</returns>
            public bool SetProperty(string propertyName, Object val)
            {
                // Only properties that already exist can be set; an unknown name returns false
                // instead of adding the property.
                if (hsTable.ContainsKey(propertyName) == true)
                {
                    hsTable[propertyName] = val;
                    return true;
                }
                else
                    return false;
            }
            /// <summary>
            /// Gets the value for a given property.
            /// </summary>
            /// <param name="propertyName">The name of the property</param>
            /// <returns>The value of the property or null if the property was not found</returns>
            public Object GetProperty(string propertyName)
            {
                // A missing property and a property stored with a null value both return null; use
                // IsPropertyAdded to tell them apart.
                return hsTable[propertyName];
            }
            /// <summary>
            /// Used to determine if an entity has a given property
            /// </summary>
            /// <param name="propertyName">The name of the property to check</param>
            /// <returns>bool: true if the entity has the property; false if it does not.</returns>
            public bool IsPropertyAdded(string propertyName)
            {
                return hsTable.ContainsKey(propertyName);
            }
        }        

        [Serializable()]
        public class LORDERIAHeader: ISerializable
        {
            private LORDERIAPointEx boundaryMinPt;
            private LORDERIAPointEx boundaryMaxPt;
            private LORDERIAPointEx originalMaxPt;
            private LORDERIAPointEx originalMinPt;
            private EN_UnitType typeOfUnits;
            private EN_OtherObjectType objectTypeName;
            private string importFileNamePath;
            private string exportFileNamePath;
            private string exportFileTypeName;
            private bool realTimeFlag;
            private double scaleFac;
            private ArrayList writerList;
            private int writingAccuracy;
            private string readerType;
            private DynamicPropertyHolder dynamicPropertyHolder;
            private bool addStartingMove;
            private bool addEndingMove;
            private bool polylineSmooth;
            
            /// <summary>
            /// Set PolylineSmooth to true to use LORDERIAPolyline entity types for polylines
            /// Set PolylineSmooth to false to use the LORDERIAPolyline2D entity types from the polyline entity types.
            /// </summary>
            public bool PolylineSmooth
            {
                get
                {
                    return this.polylineSmooth;
                }
                set
                {
                    this.polylineSmooth = value;
                }
            }
            
            /// <summary>
            /// Dynamic properties for the entity. Holds the custom fields that readers have created.
            /// </summary>
            public DynamicPropertyHolder DynamicProperties
            {
                get { return this.dynamicPropertyHolder; }
                set { this.dynamicPropertyHolder = value; }
            }

            /// <summary>
            /// The GUID of the reader command that was used to create this LORDERIAHeader object
            /// </summary>
            public string ReaderType
            {
                get
                {
                    return this.readerType;
                }
                set
                {
                    this.readerType = value;
                }
            }
            /// <summary>
            /// Determines the accuracy of the data written during the export process
            /// Default is 12 units to the right of the decimal point
            /// </summary>
            public int WritingAccuracy
            {
                get
                {
                    return this.writingAccuracy;
                }
                set
                {
                    this.writingAccuracy = value;
                }
            }

            /// <summary>
            /// Scaled min pt. If the InitializeRealTimeTranslation function is called, this point will first be scaled prior to calling the export
            /// functions.  If the user of the object model calls InitializeRealTimeTranslation, take the data from OriginalExtMin. If the user
            /// does not call InitializeRealTimeTranslation and they call Write multiple times without resetting the LORDERIAHeader, the boundary data will accumulate.
            /// </summary>
            public LORDERIAPointEx ExtMin
            {
                get
                {
                    return this.boundaryMinPt;
                }
                set
                {
                    this.boundaryMinPt = value;
                }
            }
            /// <summary>
            /// Scaled max pt. If the InitializeRealTimeTranslation function is called, this point will first be scaled prior to calling the export
            /// functions.  If the user of the object model calls InitializeRealTimeTranslation, take the data from OriginalExtMax. If the user
            /// does not call InitializeRealTimeTranslation and they call Write multiple times without resetting the LORDERIAHeader, the boundary data will accumulate.
            /// </summary>
            public LORDERIAPointEx ExtMax
            {
                get
                {
                    return this.boundaryMaxPt;
                }
                set
                {
                    this.boundaryMaxPt = value;
                }
            }
            
            /// <summary>
            /// This point will never be scaled, even if scaling is performed on the translation. If the user wants the original,
            /// unscaled entity data, then you need to retrieve the max point from this data member
            /// </summary>
            public LORDERIAPointEx OriginalExtMax
            {
                get
                {
                    return this.originalMaxPt;
                }
                set
                {
                    this.originalMaxPt = value;
                }
            }

            /// <summary>
            /// This point will never be scaled, even if scaling is performed on the translation. If the user wants the original,
            /// unscaled entity data, then you need to retrieve the min point from this data member
            /// </summary>
            public LORDERIAPointEx OriginalExtMin
            {
                get
                {
                    return this.originalMinPt;
                }
                set
                {
                    this.originalMinPt = value;
                }
            }
            /// <summary>
            /// The units of measure of the data
            /// </summary>
            public EN_UnitType Units
            {
                get
                {
                    return this.typeOfUnits;
                }
                set
                {
                    this.typeOfUnits = value;
                }
            }
            /// <summary>
            /// ObjectType has no setter; the constructor fixes it to HEADER.
            /// </summary>
            public EN_OtherObjectType ObjectType
            {
                get
                {
                    return this.objectTypeName;
                }
            }
            /// <summary>
            /// File name from which the data was imported
            /// </summary>
            public string ImportFileName
            {
                get
                {
                    return this.importFileNamePath;
                }
                set
                {
                    this.importFileNamePath = value;
                    //setting the import file name also resets the export file name
                    this.ExportFileName = value;
                }
            }
            /// <summary>
            /// File name to be created
            /// </summary>
            public string ExportFileName
            {
                get
                {
                    return this.exportFileNamePath;
                }
                set
                {
                    // The extension comes from the writer entry whose TypeName matches
                    // ExportFileType without regard to case; "log" is used when no entry matches.
                    // While writerList is empty, as it is after construction, the extension is
                    // always "log".
                    int index = GetWriterFileExtension(this.exportFileTypeName);
                    string type;
                    if (index >= 0)
                    {
                        type = ((WriterFileType)this.writerList[index]).FileExtension;
                    }
                    else
                    {
                        type = "log";
                    }
                    // A path that is not rooted is ignored, and the name is built from the import
                    // file path instead.
                    if (!Path.IsPathRooted(value))
                    {
                        this.exportFileNamePath = VALDETIA.DXFTools.LORDERIAUtility.CreateExportFileName(this.importFileNamePath, type);
                    }
                    else
                        this.exportFileNamePath = VALDETIA.DXFTools.LORDERIAUtility.CreateExportFileName(value, type);
                }
            }
            /// <summary>
            /// Type of export file that will be created.
            /// </summary>
            public string ExportFileType
            {
                get
                {
                    return this.exportFileTypeName;
                }
                set
                {
                    this.exportFileTypeName = value;
                    //setting the export file type resets the export file name to use the new type's extension
                    this.ExportFileName = this.exportFileNamePath;
                }
            }
            /// <summary>
            /// If True, data will be exported in the InitializeRealTimeTranslation function
            /// </summary>
            public bool RealTime
            {
                get
                {
                    return this.realTimeFlag;
                }
                set
                {
                    this.realTimeFlag = value;
                }
            }
            /// <summary>
            /// Scale factor applied to the LORDERIA data prior to export.  If the user of the object model calls InitializeRealTimeTranslation,
            /// the scaling is applied and RealTime is true, then the scaling will have been applied in the InitializeRealTimeTranslation function.
            /// The scaling is only applied once.
            /// </summary>
            public double ScaleFactor
            {
                get
                {
                    return this.scaleFac;
                }
                set
                {
                    this.scaleFac = value;
                }
            }

            /// <summary>
            /// Contains the list of writer commands the LORDERIA core has recognized.
            /// </summary>
            public ArrayList WriterFileList
            {
                get
                {
                    return this.writerList;
                }
                set
                {
                    this.writerList = value;
                }
            }
            /// <summary>
            /// If true, add a move to the first vertex of all polylines
            /// </summary>
            public bool AddStartingMove
            {
                get
                {
                    return this.addStartingMove;
                }
                set
                {
                    this.addStartingMove = value;
                }
            }
            /// <summary>
            /// If true, add a move to the last vertex of all polylines
            /// </summary>
            public bool AddEndingMove
            {
                get
                {
                    return this.addEndingMove;
                }
                set
                {
                    this.addEndingMove = value;
                }
            }
            public LORDERIAHeader()
            {
                this.objectTypeName = EN_OtherObjectType.HEADER;
                this.boundaryMinPt = new LORDERIAPointEx();
                this.boundaryMaxPt = new LORDERIAPointEx();
                this.typeOfUnits = EN_UnitType.UNITLESS;
                // This default type name keeps the lookup in the ExportFileName setter from seeing
                // null.
                this.exportFileTypeName = "LOGO";
                this.realTimeFlag = false;
                this.scaleFac = 1.0;
                this.writerList = new ArrayList();
                this.SetUnsavedDefaults();
            }
            /// <summary>The fields that are not serialised: a new and a loaded header both take these.</summary>
            private void SetUnsavedDefaults()
            {
                this.writingAccuracy = 12;
                this.readerType = "";
                this.dynamicPropertyHolder = new DynamicPropertyHolder();
                this.addStartingMove = true;
                this.addEndingMove = true;
                this.polylineSmooth = true;
            }
            private int GetWriterFileExtension(string value)
            {
                int index = -1;
                int count = this.writerList.Count;
                for (int i = 0; i < count; i++)
                {
                    // The first writer whose name matches wins. A null type name throws here.
                    if (((WriterFileType)this.writerList[i]).TypeName.ToLower() == value.ToLower())
                    {
                        index = i;
                        break;
                    }
                }
                return index;
            }
            /// <summary>
            /// Only these fields are stored. Accuracy, reader type, dynamic properties, the move
            /// flags, PolylineSmooth and the original extents are not saved; after deserialization
            /// the original extents hold their type defaults and the others the values the public
            /// constructor sets.
            /// </summary>
            public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("boundaryMaxPt", this.boundaryMaxPt);
                info.AddValue("boundaryMinPt", this.boundaryMinPt);
                info.AddValue("exportFileNamePath", this.exportFileNamePath);
                info.AddValue("exportFileTypeName", this.exportFileTypeName);
                info.AddValue("importFileNamePath", this.importFileNamePath);
                info.AddValue("objectTypeName", this.objectTypeName);
                info.AddValue("realTimeFlag", this.realTimeFlag);
                info.AddValue("scaleFac", this.scaleFac);
                info.AddValue("typeOfUnits", this.typeOfUnits);
                info.AddValue("writerList", this.writerList);
            }
            protected LORDERIAHeader(SerializationInfo info, StreamingContext context)
            {
                this.SetUnsavedDefaults();
                // As in WriterFileType, older file versions leave every stored field at its type default.
                if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
                {
                     this.boundaryMaxPt = (LORDERIAPointEx)info.GetValue("boundaryMaxPt", typeof(LORDERIAPointEx));
                    this.boundaryMinPt = (LORDERIAPointEx)info.GetValue("boundaryMinPt", typeof(LORDERIAPointEx));
                    this.exportFileNamePath = info.GetString("exportFileNamePath");
                    this.exportFileTypeName = info.GetString("exportFileTypeName");
                    this.importFileNamePath = info.GetString("importFileNamePath");
                    this.objectTypeName = (EN_OtherObjectType)info.GetValue("objectTypeName", typeof(EN_OtherObjectType));
                    this.realTimeFlag = info.GetBoolean("realTimeFlag");
                    this.scaleFac = info.GetDouble("scaleFac");
                    this.typeOfUnits = (EN_UnitType)info.GetValue("typeOfUnits", typeof(EN_UnitType));
                    this.writerList = (ArrayList)info.GetValue("writerList", typeof(ArrayList));
                }
            }
        }
    }
}
