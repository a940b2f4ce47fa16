/*
 * Parses a line-based file of relative pen commands into line, polyline, arc, circle and point
 * entities on one layer, created through the inherited iEtyCreate. Either ReadFile overload
 * installs fileStreamReader, forces the en-US culture and calls ReadLOGOFile, which reads trimmed
 * lines, splits each into tokens in a reused array and dispatches on the first token. The pen
 * point ptLast is updated in place by the ReadEntity helpers, and one entity at a time is kept
 * open so consecutive draws or same-centred arcs can merge before it is added. minPt and maxPt
 * collect extents; SetHeader writes them to the header and ReadComplete closes the stream.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using LORDERIA.ObjectLibrary;
using LORDERIA.Reader;

namespace DrataTix
{
    [Serializable]
    public class MyLOGOReader : FileReader
    {
        /// <summary>
        /// Set by either ReadFile overload, read in ReadLineFromLOGO and closed in ReadComplete;
        /// any earlier reader is closed before being replaced.
        /// </summary>
        private StreamReader fileStreamReader;
        private string logoFileName  ;
        private string layerName;
        /// <summary>
        /// Points at the layer's entity list after a read that produced entities; a read with none
        /// leaves it unchanged, so it is null until the first such read.
        /// </summary>
        public ArrayList m_EntityList;
        /// <summary>
        /// Running bounding box, started at opposite extremes (min at double.MaxValue, max at
        /// double.MinValue) so the first real coordinate replaces both; SetHeader treats values
        /// still at these extremes as nothing recorded.
        /// </summary>
        private LORDERIAPointEx minPt = new LORDERIAPointEx(), maxPt = new LORDERIAPointEx();
        UserControl_ZoomView m_view;

        /// <summary>
        /// Only stores the view and layer name and sets the starting extents; nothing is read until
        /// a ReadFile overload runs.
        /// </summary>
        public MyLOGOReader(UserControl_ZoomView _view)
            : base()
        {
            minPt.Y = minPt.X = double.MaxValue;
            maxPt.Y = maxPt.X = double.MinValue;
            logoFileName = null;
            this.layerName = "LOGO";
            m_view = _view;
        }

        /// <summary>
        /// Extends the open arc with an ARC command whose centre matches it: lData[1..2] is the new
        /// end and lData[3..4] the centre, both offsets from ptLast. The direction from start to
        /// end decides which parameter moves: clockwise replaces EndParam, counter-clockwise
        /// replaces StartParam, each with the end point's angle normalised into [0, 2π); ptLast
        /// then moves to the new end.
        /// </summary>
        private LORDERIAEntity CombineTwoArcs(LORDERIAArc lorderiaArc, string[] lData, LORDERIAPointEx ptLast)
        {
            LORDERIAPointEx ptStart = new LORDERIAPointEx();
            LORDERIAPointEx ptEnd = new LORDERIAPointEx();
            LORDERIAPointEx ptCenter = new LORDERIAPointEx();

            ptStart.X = ptLast.X;
            ptStart.Y = ptLast.Y;
            ptEnd.X = ptLast.X + Convert.ToDouble(lData[1]);
            ptEnd.Y = ptLast.Y + Convert.ToDouble(lData[2]);
            ptCenter.X = ptLast.X + Convert.ToDouble(lData[3]);
            ptCenter.Y = ptLast.Y + Convert.ToDouble(lData[4]);

            double fromAngle = 0.0;
            double toAngle = 0.0;
            int r = LORDERIAUtility.ArcDirection(ptStart.X - ptCenter.X, ptStart.Y - ptCenter.Y, ptEnd.X - ptCenter.X, ptEnd.Y - ptCenter.Y);
            switch (r)
            {
                case (int)ArcDirectionEnum.CW:  // clockwise
                    toAngle = Math.Atan2(ptEnd.Y - ptCenter.Y, ptEnd.X - ptCenter.X);
                    while (toAngle < 0.0)
                        toAngle += Math.PI * 2;
                    lorderiaArc.EndParam = toAngle;
                    break;
                case (int)ArcDirectionEnum.CCW: // counter clockwise
                    fromAngle = Math.Atan2(ptEnd.Y - ptCenter.Y, ptEnd.X - ptCenter.X);
                    while (fromAngle < 0.0)
                        fromAngle += Math.PI * 2;
                    lorderiaArc.StartParam = fromAngle;
                    break;
            }
            ptLast.X = ptEnd.X;
            ptLast.Y = ptEnd.Y;

            // A remainder of exactly zero means the parameters coincide modulo 2π, e.g. StartParam
            // 0 and EndParam 0, so a circle with the arc's radius, centre and layer is returned
            // instead; the comparison is exact, so a difference off by rounding stays an arc.
            if ((lorderiaArc.StartParam - lorderiaArc.EndParam) % (Math.PI * 2) == 0.0)
            {   // Convert to Circle
                LORDERIAEntity lorderiaCircle = new LORDERIACircle();
                ((LORDERIACircle)lorderiaCircle).Radius = lorderiaArc.Radius;
                ((LORDERIAEllipse)lorderiaCircle).CenterPoint = lorderiaArc.CenterPoint;
                ((LORDERIACircle)lorderiaCircle).LayerName = layerName;
                return lorderiaCircle;
            }

            return lorderiaArc;

        }

        /// <summary>
        /// 获取图形数据存放到lgioData中
        /// </summary>
        /// <param name="lSeg">图形数据段</param>
        /// <param name="logoData">图形数据</param>
        private void GetLogoData(string lSeg, string[] logoData)
        {
            string[] split;
            char[] delimiters = new char[] { ',', ' ', '\t' };

            int iCount = 0; //数据个数

            // Tokens split on comma, space and tab with empty pieces dropped, so "DW 1.5,, 2"
            // fills slots 0..2 with "DW", "1.5", "2". Slots past the token count are not cleared
            // and keep the previous line's values. Empty lines and lines starting with '!' only
            // blank slot 0, so their command matches no case.
            if (lSeg.Length > 0 && lSeg[0] != '!')
            {
                logoData[0] = "";
                split = lSeg.Split(delimiters);

                for (int i = 0; i < split.Length; i++)
                {
                    if (split[i] != "")
                    {
                        logoData[iCount] = split[i];
                        iCount++;
                    }
                }
            }
            else
            {
                logoData[0] = "";
            }

        }

        /// <summary>
        /// 处理注释
        /// </summary>
        /// <param name="sLine">当前行文本内容</param>
        /// <returns></returns>
        private bool ProcessIfComment(string sLine)
        {
            // result is only ever set to false, so the caller always goes on to parse the line;
            // comment lines are used here only for their header side effects.
            bool result = false;
            try
            {
                // Check if line is a comment
                string sLineTemp = sLine.Trim();
                // An empty line makes this index throw; the catch below prints a message and the
                // method returns false.
                char firstChar = sLineTemp[0];
                if (firstChar == (char)33)
                {
                    // Remove !
                    sLineTemp = sLineTemp.Substring(1);
                    // The last '=' splits key from value; the key is lower-cased so the match
                    // below ignores case.
                    int equalPos = sLineTemp.LastIndexOf('=');
                    char[] delimiters = new char[] { '(', ')' };
                    if (equalPos != -1)
                    {
                        string[] commentData = new string[5] { "", "", "", "", "" };
                        string sLeft = sLineTemp.Substring(0, equalPos).Trim();
                        string sRight = sLineTemp.Substring(equalPos + 1, sLineTemp.Length - equalPos - 1).Trim();
                        string sLeftLower = sLeft.ToLower();
                        double x, y;
                        switch (sLeftLower)
                        {
                            // Max extents
                            case "original boundray max point":
                                // The value looks like "(x, y)": parentheses are trimmed and
                                // GetLogoData splits the rest, so commentData[0] and [1] are x and
                                // y, parsed under the culture ReadFile set.
                                sRight = sRight.Trim(delimiters);
                                GetLogoData(sRight, commentData);
                                x = Double.Parse(commentData[0]);
                                y = Double.Parse(commentData[1]);
                                iEtyCreate.GetHeader().OriginalExtMax = new LORDERIAPointEx(x, y);
                                break;
                            // Min extents
                            case "original boundray min point":
                                sRight = sRight.Trim(delimiters);
                                GetLogoData(sRight, commentData);
                                x = Double.Parse(commentData[0]);
                                y = Double.Parse(commentData[1]);
                                iEtyCreate.GetHeader().OriginalExtMin = new LORDERIAPointEx(x, y);
                                break;
                            // Unit in DXF file
                            case "unit":
                                iEtyCreate.GetHeader().Units = LORDERIAUtility.ConvertStringUnitToEnum(sRight);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {

                Console.WriteLine("Error parsing comment line");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Closes the input stream if one is open, then notifies iEtyCreate; runs at the end of
        /// ReadLOGOFile.
        /// </summary>
        private void ReadComplete()
        {
            if (fileStreamReader != null)
            {
                fileStreamReader.Close();
            }
            iEtyCreate.ReadComplete();
        }

        private LORDERIAArc ReadEntityArc(string[] logoData, LORDERIAPointEx ptLast)
        {
            LORDERIAEntity lorderiaArc = iEtyCreate.CreateEntity(EN_EntityType.ARC);
            lorderiaArc.LayerName = layerName;
            LORDERIAPointEx ptStart = new LORDERIAPointEx();
            LORDERIAPointEx ptEnd = new LORDERIAPointEx();
            LORDERIAPointEx ptCenter = new LORDERIAPointEx();

            // Here ptCenter holds the pen point (arc start), ptStart the end point at offset
            // lData[1..2] and ptEnd the arc centre at offset lData[3..4]; the arc's CenterPoint is
            // ptEnd and its radius the distance from the pen point to it.
            ptCenter.X = ptLast.X;
            ptCenter.Y = ptLast.Y;
            ptStart.X = ptLast.X + Convert.ToDouble(logoData[1]);
            ptStart.Y = ptLast.Y + Convert.ToDouble(logoData[2]);
            ptEnd.X = ptLast.X + Convert.ToDouble(logoData[3]);
            ptEnd.Y = ptLast.Y + Convert.ToDouble(logoData[4]);
            double fromAngle = 0.0;
            double toAngle = 0.0;
            (lorderiaArc as LORDERIAArc).CenterPoint = ptEnd;
            (lorderiaArc as LORDERIAArc).Radius = Math.Abs(Math.Sqrt(Math.Pow(ptCenter.X - ptEnd.X, 2) + Math.Pow(ptCenter.Y - ptEnd.Y, 2)));
            // Direction is judged from the centre-to-start and centre-to-end vectors; collinear
            // points and sweeps over 180 degrees return null before ptLast moves, so the pen stays
            // put and the caller's open entity becomes null.
            int r = LORDERIAUtility.ArcDirection(ptCenter.X - ptEnd.X, ptCenter.Y - ptEnd.Y, ptStart.X - ptEnd.X, ptStart.Y - ptEnd.Y);
            switch (r)
            {
                case (int)ArcDirectionEnum.CollinearPoint: // collinear
                    return null;
                case (int)ArcDirectionEnum.CW: // clockwise
                    // Atan2 gives (-π, π] and adding 2π once maps negatives into [0, 2π), e.g.
                    // -π/2 becomes 3π/2. Clockwise takes the start angle as StartParam and the end
                    // angle as EndParam; the counter-clockwise case swaps them.
                    fromAngle = Math.Atan2(ptCenter.Y - ptEnd.Y, ptCenter.X - ptEnd.X);
                    while (fromAngle < 0.0)
                        fromAngle += Math.PI * 2;

                    toAngle = Math.Atan2(ptStart.Y - ptEnd.Y, ptStart.X - ptEnd.X);
                    while (toAngle < 0.0)
                        toAngle += Math.PI * 2;

                    break;
                case (int)ArcDirectionEnum.CCW: // counter clockwise
                    toAngle = Math.Atan2(ptCenter.Y - ptEnd.Y, ptCenter.X - ptEnd.X);
                    while (toAngle < 0.0)
                        toAngle += Math.PI * 2;

                    fromAngle = Math.Atan2(ptStart.Y - ptEnd.Y, ptStart.X - ptEnd.X);
                    while (fromAngle < 0.0)
                        fromAngle += Math.PI * 2;

                    break;
                case (int)ArcDirectionEnum.Exceed180Degree: // exceed 180 Degree
                    return null;
            }
            (lorderiaArc as LORDERIAEllipse).StartParam = fromAngle;
            (lorderiaArc as LORDERIAEllipse).EndParam = toAngle;
            // The running point becomes the computed arc end point.
            ptLast.X = ptStart.X;
            ptLast.Y = ptStart.Y;
            // The arc's own extents from FindExtents widen the running box.
            LORDERIAPointEx pmin = new LORDERIAPointEx(0.0, 0.0);
            LORDERIAPointEx pmax = new LORDERIAPointEx(0.0, 0.0);
            lorderiaArc.FindExtents(pmin, pmax);
            if (pmin.X < minPt.X)
                minPt.X = pmin.X;
            if (pmin.Y < minPt.Y)
                minPt.Y = pmin.Y;
            if (pmax.X > maxPt.X)
                maxPt.X = pmax.X;
            if (pmax.Y > maxPt.Y)
                maxPt.Y = pmax.Y;
            return lorderiaArc as LORDERIAArc;
        }

        /// <summary>
        /// Starts the line at the pen point, advances ptLast by logoData[1..2] and ends the line
        /// there, so afterwards ptLast equals the returned line's end.
        /// </summary>
        private LORDERIALine ReadEntityLine(string[] logoData, LORDERIAPointEx ptLast)
        {
            LORDERIALine lorderiaLine = (LORDERIALine)iEtyCreate.CreateEntity(EN_EntityType.LINE);
            lorderiaLine.LayerName = layerName;
            lorderiaLine.StartPoint.X = (ptLast.X);
            lorderiaLine.StartPoint.Y = (ptLast.Y);
            ptLast.X += Double.Parse(logoData[1]);
            ptLast.Y += Double.Parse(logoData[2]);
            lorderiaLine.EndPoint.X = (ptLast.X);
            lorderiaLine.EndPoint.Y = (ptLast.Y);
            return lorderiaLine;
        }

        /// <summary>
        /// The point sits at the pen point plus the offset, so POINT also moves the pen.
        /// </summary>
        private LORDERIAPoint ReadEntityPoint(string[] logoData, LORDERIAPointEx ptLast)
        {
            LORDERIAPoint lorderiaPoint = (LORDERIAPoint)iEtyCreate.CreateEntity(EN_EntityType.POINT);
            lorderiaPoint.LayerName = layerName;
            ptLast.X += Double.Parse(logoData[1]);
            ptLast.Y += Double.Parse(logoData[2]);
            lorderiaPoint.PointLoc.X = ptLast.X;
            lorderiaPoint.PointLoc.Y = ptLast.Y;
            return lorderiaPoint;
        }

        /// <summary>
        /// Adopts the supplied stream after closing any earlier reader; unlike the file-name
        /// overload it neither clears the document nor sets ImportFileName. A null stream returns
        /// false.
        /// </summary>
        protected override bool ReadFile(StreamReader fileStream)
        {
            bool bRes = false;

            if (fileStreamReader != null)
            {
                fileStreamReader.Close();
            }

            if (fileStream != null)
            {
                fileStreamReader = fileStream;
                iEtyCreate.GetHeader();
                // Number parsing follows the thread culture, so en-US is set to make '.' the
                // decimal separator; the finally block restores the caller's culture even if
                // parsing throws.
                CultureInfo oldCI = CultureInfo.CurrentCulture;
                CultureInfo newCI = new CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentCulture = newCI;
                try
                {
                    bRes = ReadLOGOFile();
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Returns false without reading when iEtyCreate is missing, clearing fails, the name is
        /// empty or the file does not exist; exceptions while opening or parsing are printed and
        /// reported as false.
        /// </summary>
        protected override bool ReadFile(string fileName)
        {
            bool bRes = false;

            if (iEtyCreate == null)
            {
                return bRes;
            }

            logoFileName = fileName;
            // The document is cleared before the name check, so even an empty name empties it.
            bool m_result = iEtyCreate.ClearDocument();

            try
            {
                if (fileName == "" || m_result == false)
                {
                    return bRes;
                }

                if (fileStreamReader != null)
                {
                    fileStreamReader.Close();
                }

                if (File.Exists(fileName))
                {
                    fileStreamReader = new StreamReader(fileName);
                    iEtyCreate.GetHeader().ImportFileName = logoFileName;
                    CultureInfo oldCI = CultureInfo.CurrentCulture;
                    CultureInfo newCI = new CultureInfo("en-US");
                    System.Threading.Thread.CurrentThread.CurrentCulture = newCI;
                    try
                    {
                        bRes = ReadLOGOFile();
                    }
                    finally
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;
                    }
                    return bRes;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("LOGOReader.Read(string fName) : " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the next line trimmed, or null at end of stream or after a read error; either
        /// null ends the loop in ReadLOGOFile.
        /// </summary>
        private string ReadLineFromLOGO()
        {
            string sLine = "";

            try
            {
                sLine = fileStreamReader.ReadLine();
                if (sLine != null)
                {
                    sLine = sLine.Trim();
                }
            }
            catch (Exception e)
            {

                Console.WriteLine("LOGOReader.ReadLineFromLOGO() : " + e.Message);
                sLine = null;
            }

            return sLine;
        }

        /// <summary>
        /// 解析LOGO文件
        /// </summary>
        public bool ReadLOGOFile()
        {
            LORDERIAVertex v;
            LORDERIAVertex lastV;
            bool bRes = true;
            LORDERIALayer lorderiaLayer = (LORDERIALayer)iEtyCreate.CreateEntity(EN_OtherObjectType.LAYER);
            lorderiaLayer.Name = layerName;
            lorderiaLayer.Enabled = true;
            LORDERIAEntity entity = null;
            // Coordinates within 1e-6 count as the same point for connected-line and
            // closed-polyline checks.
            double tol = 0.000001;
            // The layer is added before reading and removed at the end if it got no entities.
            iEtyCreate.AddToList(ref lorderiaLayer);

            string[] lData = { "", "", "", "", "" }; // data used to hold single data from each MOVE,DRLL etc
            string lSeg = null; //store whole content in one segment

            LORDERIAPointEx ptLast = new LORDERIAPointEx();
            // Reset so each read starts with an empty box; ptLast is new per call and carries the
            // pen across lines.
            minPt.X = minPt.Y = double.MaxValue;
            maxPt.X = maxPt.Y = double.MinValue;
            // Comment lines still reach GetLogoData, which leaves their command empty so they hit
            // the default case.
            while ((lSeg = ReadLineFromLOGO()) != null)
            {
                // Process comments if any
                if (ProcessIfComment(lSeg) == true)
                    continue;

                // 1. extract data
                GetLogoData(lSeg, lData);

                // Check string values because Double.TryParse will accept the string
                // "Infinity" or "nan" as actual values to convert
                // We need to exit the create entity process if either of these happens
                if (!VerifyLogoData(lData))
                {
                    bRes = false;
                    break;
                }

                // 3. create entitis based on command
                switch (lData[0].ToUpper())
                {
                    // MOVE adds the open entity to the list, then shifts the pen by lData[1..2]
                    // without drawing.
                    case "MOVE":
                    case "MOV":
                        if (entity != null)
                        {
                            iEtyCreate.AddToList(ref entity);
                            if (entity.EntityType == EN_EntityType.LWPOLYLINE)
                            {
                                LORDERIAPolyLine lorderiaPolyline01 = entity as LORDERIAPolyLine;
                                v = (LORDERIAVertex)(lorderiaPolyline01.VerticesAray[0]);
                                lastV = (LORDERIAVertex)(lorderiaPolyline01.VerticesAray[lorderiaPolyline01.VerticesNo - 1]);
                                // A polyline whose last vertex is back at its first within tol
                                // drops that duplicate vertex and gets Flag 1; POINT and end of
                                // file run the same check.
                                if (LORDERIAUtility.DoubleEQ(v.Vertex.X, lastV.Vertex.X, tol)
                                && LORDERIAUtility.DoubleEQ(v.Vertex.Y, lastV.Vertex.Y, tol))
                                {
                                    lorderiaPolyline01.VerticesAray.Remove(lastV);
                                    lorderiaPolyline01.Flag = 1;
                                }
                            }
                            entity = null;
                        }
                        ptLast.X += Convert.ToDouble(lData[1]);
                        ptLast.Y += Convert.ToDouble(lData[2]);
                        break;
                    // DRAW widens the extents with the segment from the pen to pen plus offset,
                    // then starts a line, turns an open line into a polyline, appends to an open
                    // polyline, or adds an open arc or circle and starts a line.
                    case "DRAW":
                    case "DW":
                        // setExtents
                        setExtentsForLines(ptLast.X, ptLast.Y, ptLast.X + Convert.ToDouble(lData[1]), ptLast.Y + Convert.ToDouble(lData[2]));
                        if (entity == null)
                        {
                            entity = ReadEntityLine(lData, ptLast);
                            break;

                        }
                        // check for lastline
                        if (entity.EntityType == EN_EntityType.LINE)
                        {
                            // The open line connects when its end is within tol of the pen. It is
                            // replaced by a polyline of its start, its end and the new pen point,
                            // e.g. line (0,0)-(1,0) then "DW 0,1" gives (0,0), (1,0), (1,1); the
                            // line itself is not added to the list.
                            LORDERIALine lastLine = (LORDERIALine)entity;
                            if (LORDERIAUtility.DoubleEQ(lastLine.EndPoint.X, ptLast.X, tol) &&
                                LORDERIAUtility.DoubleEQ(lastLine.EndPoint.Y, ptLast.Y, tol))
                            {
                                LORDERIAPolyLine lorderiaPolyline = new LORDERIAPolyLine();
                                lorderiaPolyline.LayerName = layerName;
                                LORDERIAVertex v1 = new LORDERIAVertex();
                                LORDERIAVertex v2 = new LORDERIAVertex();
                                LORDERIAVertex v3 = new LORDERIAVertex();
                                v1.Vertex.X = lastLine.StartPoint.X;
                                v1.Vertex.Y = lastLine.StartPoint.Y;
                                v2.Vertex.X = lastLine.EndPoint.X;
                                v2.Vertex.Y = lastLine.EndPoint.Y;
                                v3.Vertex.X = ptLast.X = ptLast.X + Convert.ToDouble(lData[1]);
                                v3.Vertex.Y = ptLast.Y = ptLast.Y + Convert.ToDouble(lData[2]);
                                lorderiaPolyline.AddVertex(ref v1);
                                lorderiaPolyline.AddVertex(ref v2);
                                lorderiaPolyline.AddVertex(ref v3);
                                entity = lorderiaPolyline;
                                break;
                            }
                            entity = ReadEntityLine(lData, ptLast);
                            break;
                        }
                        // Each further DRAW adds one vertex at the advanced pen point.
                        if (entity.EntityType == EN_EntityType.LWPOLYLINE)
                        {
                            LORDERIAPolyLine polyLine = (LORDERIAPolyLine)entity;
                            LORDERIAVertex vertex = new LORDERIAVertex();
                            vertex.Vertex.X = ptLast.X = ptLast.X + Convert.ToDouble(lData[1]);
                            vertex.Vertex.Y = ptLast.Y = ptLast.Y + Convert.ToDouble(lData[2]);
                            polyLine.AddVertex(ref vertex);
                            break;
                        }
                        // store the prevouse entity
                        if (entity.EntityType == EN_EntityType.CIRCLE || entity.EntityType == EN_EntityType.ARC)
                        {
                            // The open arc or circle is added first so the new line is a separate
                            // entity.
                            iEtyCreate.AddToList(ref entity);
                            entity = ReadEntityLine(lData, ptLast);
                        }
                        break;
                    // For ARC, lData[1..2] is the end point and lData[3..4] the centre, both
                    // relative to the pen.
                    case "ARC":
                    case "A":
                        if (entity == null)
                        {
                            entity = ReadEntityArc(lData, ptLast);
                            break;
                        }
                        if (entity.EntityType == EN_EntityType.ARC)
                        {
                            LORDERIAArc lorderiaArc = (LORDERIAArc)entity;
                            LORDERIAPointEx centerTemp = new LORDERIAPointEx();
                            centerTemp.X = ptLast.X + Convert.ToDouble(lData[3]);
                            centerTemp.Y = ptLast.Y + Convert.ToDouble(lData[4]);
                            // Centres are compared after rounding to 10 decimals; a match merges
                            // into the open arc through CombineTwoArcs, which may return a circle,
                            // otherwise the open arc is added and a new one begins.
                            if (Math.Round(centerTemp.X, 10) == Math.Round(lorderiaArc.CenterPoint.X, 10) &&
                                Math.Round(centerTemp.Y, 10) == Math.Round(lorderiaArc.CenterPoint.Y, 10))
                            {
                                entity = CombineTwoArcs(lorderiaArc, lData, ptLast);
                                break;
                            }
                            // store the prevouse entity
                            iEtyCreate.AddToList(ref entity);
                            entity = ReadEntityArc(lData, ptLast);
                            break;
                        }
                        if (entity.EntityType == EN_EntityType.LINE ||
                            entity.EntityType == EN_EntityType.LWPOLYLINE ||
                            entity.EntityType == EN_EntityType.CIRCLE)
                        {
                            // store the prevouse entity
                            iEtyCreate.AddToList(ref entity);
                            entity = ReadEntityArc(lData, ptLast);
                        }
                        break;
                    // POINT closes any open entity with the MOVE close check, then adds the point
                    // at once and leaves nothing open, so a following DRAW starts a new line.
                    case "POINT":
                        if (entity != null)
                        {
                            iEtyCreate.AddToList(ref entity);
                            if (entity.EntityType == EN_EntityType.LWPOLYLINE)
                            {
                                LORDERIAPolyLine lorderiaPolyline01 = entity as LORDERIAPolyLine;
                                v = (LORDERIAVertex)(lorderiaPolyline01.VerticesAray[0]);
                                lastV = (LORDERIAVertex)(lorderiaPolyline01.VerticesAray[lorderiaPolyline01.VerticesNo - 1]);
                                if (LORDERIAUtility.DoubleEQ(v.Vertex.X, lastV.Vertex.X, tol)
                                && LORDERIAUtility.DoubleEQ(v.Vertex.Y, lastV.Vertex.Y, tol))
                                {
                                    lorderiaPolyline01.VerticesAray.Remove(lastV);
                                    lorderiaPolyline01.Flag = 1;
                                }
                            }
                            entity = null;
                        }
                        entity = ReadEntityPoint(lData, ptLast);
                        // ReadEntityPoint records no extents, so the new pen position widens the
                        // box here.
                        SetMaxMin(ptLast);
                        iEtyCreate.AddToList(ref entity);
                        entity = null;
                        break;
                    default:
                        break;
                }
            }
            // The entity still open at end of file is added with the same close check.
            if (entity != null)
            {
                iEtyCreate.AddToList(ref entity);
                if (entity.EntityType == EN_EntityType.LWPOLYLINE)
                {
                    LORDERIAPolyLine lorderiaPolyline01 = entity as LORDERIAPolyLine;
                    v = (LORDERIAVertex)(lorderiaPolyline01.VerticesAray[0]);
                    lastV = (LORDERIAVertex)(lorderiaPolyline01.VerticesAray[lorderiaPolyline01.VerticesNo - 1]);
                    if (LORDERIAUtility.DoubleEQ(v.Vertex.X, lastV.Vertex.X, tol)
                    && LORDERIAUtility.DoubleEQ(v.Vertex.Y, lastV.Vertex.Y, tol))
                    {
                        lorderiaPolyline01.VerticesAray.Remove(lastV);
                        lorderiaPolyline01.Flag = 1;
                    }
                }
                entity = null;
                // Only the last pen position goes into the extents here. MOVE targets
                // elsewhere are not included.
                SetMaxMin(ptLast);
            }

            // An empty layer is removed; otherwise its list is exposed through m_EntityList.
            if (lorderiaLayer.EntityList.Count == 0)
            {
                iEtyCreate.DeleteFromList(lorderiaLayer);
            }
            else
            {
                m_EntityList = lorderiaLayer.EntityList;
            }

            // SetHeader runs before ReadComplete, so the extents are in the header when iEtyCreate
            // is told the read is done.
            SetHeader();
            ReadComplete();

            return bRes;
        }

        /// <summary>
        /// Orders each pair before widening, e.g. segment (5,2)-(1,7) becomes x 1..5 and y 2..7, so
        /// min compares the smaller end and max the larger.
        /// </summary>
        private void setExtentsForLines(double x0, double y0, double x1, double y1)
        {
            double tmp;
            // swap x0,x1
            if (x0 > x1)
            {
                tmp = x0;
                x0 = x1;
                x1 = tmp;
            }
            // swap y0,y1
            if (y0 > y1)
            {
                tmp = y0;
                y0 = y1;
                y1 = tmp;
            }

            if (minPt.X > x0)
            {
                minPt.X = x0;
            }
            if (minPt.Y > y0)
            {
                minPt.Y = y0;
            }

            if (maxPt.X < x1)
            {
                maxPt.X = x1;
            }
            if (maxPt.Y < y1)
            {
                maxPt.Y = y1;
            }

        }

        /// <summary>
        /// If any X bound is still at its starting extreme the document is cleared and nothing
        /// written, e.g. a file of only MOVE commands; if only Y is missing the header is left
        /// unchanged. Otherwise minPt and maxPt become ExtMin and ExtMax.
        /// </summary>
        private void SetHeader()
        {
            if (!(maxPt.X < Double.MaxValue && maxPt.X > Double.MinValue &&
                minPt.X < Double.MaxValue && minPt.X > Double.MinValue))
            {
                iEtyCreate.ClearDocument();
                return;
            }
            if (!(maxPt.Y < Double.MaxValue && maxPt.Y > Double.MinValue &&
                minPt.Y < Double.MaxValue && minPt.Y > Double.MinValue))
            {
                return;
            }

            iEtyCreate.GetHeader().ExtMin = (minPt);
            iEtyCreate.GetHeader().ExtMax = (maxPt);
        }

        /// <summary>
        /// Widens the box by a single point; used for POINT and for the final pen position.
        /// </summary>
        private void SetMaxMin(LORDERIAPointEx ptLast)
        {
            if (ptLast.X > maxPt.X)
                maxPt.X = ptLast.X;
            if (ptLast.X < minPt.X)
                minPt.X = ptLast.X;
            if (ptLast.Y > maxPt.Y)
                maxPt.Y = ptLast.Y;
            if (ptLast.Y < minPt.Y)
                minPt.Y = ptLast.Y;
        }

        /// <summary>
        /// Slot 0 holds the command and is skipped, as are one-character tokens. Only tokens whose
        /// second character sorts after 'A' reach the switch: "1.5" or "-2" have '.' or a digit
        /// there and pass, while "nan" ('a') and "+Infinity" ('I') are upper-cased and compared. A
        /// match fails the line and stops the read; stale slots from earlier lines are checked too.
        /// </summary>
        bool VerifyLogoData(string[] logoData)
        {
            for (int i = 1; i < logoData.Length; i++)
            {
                if (logoData[i].Length <= 1)
                    continue;
                if (logoData[i][1] > 'A')
                {
                    switch (logoData[i].ToUpper())
                    {
                        case "NAN":
                        case "+INFINITY":
                        case "-INFINITY":
                            return false;
                    }
                }
            }
            return true;
        }

        public ArrayList getEntylist() { return m_EntityList; }

    }
}
