/*
 * Turns G-code text into drawing entities. ReadFile opens or adopts a StreamReader; ReadGCODEFile
 * then takes one line at a time from ReadLineFromGCODE, sends G words to Process_G_Code and bare
 * X/Y/Z lines to LinearIntpol, and stops at end of input, M30 or M02. The handlers share the
 * current position cx, cy, cz, the running extents and the modal lastCmd. Rapid moves only update
 * the position, linear moves add LINE entities, and G2/G3 add ARC or CIRCLE entities through
 * iEtyCreate. ReadComplete then closes the reader, writes the extents into the header and notifies
 * iEtyCreate.
 */
using System;
using System.IO;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.GCODE
{
    public class GCODEReader : FileReader
    {
        #region ***********************   Private Fields  ***********************

        /// <summary>
        /// Stores the plane selection as the axis normal to it: G17 (XY) sets Z, G18 (ZX) sets Y,
        /// G19 (YZ) sets X; it starts as X.
        /// </summary>
        private eActiveAxis activeAxis; 

        private StreamReader fileStreamReader;

        /// <summary>
        /// Current tool position and the start point of the next move; parsed coordinates replace
        /// these values directly, so words are taken as absolute positions.
        /// </summary>
        private double cx,cy,cz;
        /// <summary>
        /// Running bounds of the visited positions, copied into the header's ExtMin and ExtMax by
        /// ReadComplete.
        /// </summary>
        private double minX, minY, maxX, maxY, minZ, maxZ; 

        /// <summary>
        /// Last motion mode chosen by G0/G00, G1/G01 or G45; a line that begins with X, Y or Z only
        /// produces a move when this is linear mode.
        /// </summary>
        private GCommand lastCmd;
        #endregion

        #region ***********************   Constructor  ***********************

        /// <summary>
        /// Minima start at Double.MaxValue and maxima at Double.MinValue, the most negative double,
        /// so the first position compared replaces both; cz starts at 0 by default. Only the
        /// constructor sets these values, so a second read on the same instance starts from the
        /// previous position and extents.
        /// </summary>
        public GCODEReader()
        {
            cx = cy = 0;
            minX = minY = minZ = Double.MaxValue;
            maxX = maxY = maxZ = Double.MinValue;

            activeAxis = eActiveAxis.ActiveAxis_X;
        }        
        #endregion

        #region ***********************   Private Methods  ***********************

    private void ReadGCODEFile()
    {
        while (true)
        {
            string line = ReadLineFromGCODE();
            if (line == null)
                break;
            string sline = line.ToUpper();
            // Program end is recognised only when the whole line is M30 or M02, in any case: "m30"
            // stops the read, but "M30 X0" goes on to the M-code path.
            if (sline == "M30" || sline == "M02")
            {
                break;
            }
            // Empty lines are passed over without touching the position or the mode.
            if (line.Length != 0)
            {
                string tempTestString = line.Substring(0, 1);
                char firstChar = Convert.ToChar(tempTestString);
                // Folds uppercase letters to lowercase; any char up to 'Z' is shifted by 32, so
                // digits and punctuation become other characters and fall to the default case.
                if (firstChar <= 'Z')
                    firstChar = (char)(firstChar + 32);
                if (firstChar == 'n')
                {
                    // If the line holds no space, the whole line is dropped;
                    // ReadLineFromGCODE normally strips uppercase N words already, so this mainly
                    // covers a lowercase n.
                    int nPos = line.IndexOf(' ');
                    line = nPos >= 0 ? line.Substring(nPos) : "";
                }
                switch (firstChar)
                {
                    case 'g':
                        Process_G_Code(line);
                        break;
                    case 'm':
                        Process_M_Code(line);
                        break;

                    case 'x':
                    case 'y':
                    case 'z':
                        {
                            // Only linear mode continues on bare coordinate lines; after G0 such
                            // lines are ignored and do not move cx, cy or cz.
                            if(lastCmd == GCommand.cmdLinearIntpol)
                                LinearIntpol(line);		
                            break;
                        }
                    default:
                        break;
                }
            }
        }
        // The extents and the header are finished only here, after the loop has ended.
        ReadComplete();
    }	
        private void Process_G_Code(string sline)
        {
            //Simplified G CODE reader, which not scaling with 'F' Fast code

            #region command decode
            string strGCode = "";
            // The G word is the run of characters up to the first X, Y, Z or space, folded to
            // upper case: "g01 x5" gives "G01" and "G1X5" gives "G1".
            char[] charLine = sline.ToCharArray();
            int cnt = sline.Length;
            for (int k = 0; k < cnt; k++)
            {
                char tempChar = charLine[k];
                if (tempChar > 90 && tempChar < 123)
                {
                    tempChar = (char)(tempChar - 32);
                }
                if (tempChar != 'X' && tempChar != 'Y' && tempChar != 'Z' && tempChar != ' ')
                {
                    strGCode += Convert.ToString(tempChar);
                }
                else
                    break;
            }
            #endregion

            #region GAction
            switch (strGCode)
            {
                case "G0":
                    #region G00_01
                    // Substring(2) drops the two-character word and hands the rest to RapidPos,
                    // which only moves the current position.
                    lastCmd = GCommand.cmdRapidPos;
                    sline = sline.Substring(2, sline.Length - 2);
                    RapidPos(sline);
                    break;
                    #endregion
                case "G00":
                    lastCmd = GCommand.cmdRapidPos;
                    sline = sline.Substring(3, sline.Length - 3);
                    RapidPos(sline);
                    break;
                case "G1":
                case "G01":
                    #region G01_01
                    lastCmd = GCommand.cmdLinearIntpol;
                    // G1 and G01 skip the command word, so "G1X5" passes "X5";
                    // "G1 X5" works.
                    sline = sline.Substring(strGCode.Length);
                    LinearIntpol(sline);
                    break;
                    #endregion
                case "G2":
                case "G02":
                    #region G02_01
                    sline = sline.Substring(strGCode.Length);
                    // G2 and G02 share the arc routine with the clockwise flag; the routine name
                    // notwithstanding, the direction comes from this argument.
                    CCWCirculerIntpol(sline, EN_EllipseDirection.CW);
                    break;
                    #endregion
                case "G03":
                    #region G03_01
                    sline = sline.Substring(strGCode.Length);
                    CCWCirculerIntpol(sline, EN_EllipseDirection.CCW);
                    break;
                    #endregion
                // G2 is handled like G02, and G3 like G03.
                case "G3":
                    #region G3_01
                    sline = sline.Substring(strGCode.Length);
                    CCWCirculerIntpol(sline, EN_EllipseDirection.CCW);
                    break;
                    #endregion
                case "G45":		// 45 degrees line cut which because of linear intpol
                    // G45 switches to linear mode without moving, so the following bare coordinate
                    // lines draw lines.
                    lastCmd = GCommand.cmdLinearIntpol;
                    break;
                case "G17":    //XY方向	
                    // Plane words only change activeAxis; none of the motion routines here reads
                    // it.
                    activeAxis = eActiveAxis.ActiveAxis_Z;
                    break;
                case "G18":    //ZX방향
                    activeAxis = eActiveAxis.ActiveAxis_Y;
                    break;
                case "G19":    //YZ方向
                    activeAxis = eActiveAxis.ActiveAxis_X;
                    break;
                default:
                    break;
            }
            #endregion
        }

        private void Process_M_Code(string sline)
        {
            // No spindle speed and tool changer operation received
        }

        #region Intpol Functions

        private void LinearIntpol(string sParam)
        {
            // x, y and z stay 0 when their word is missing; the extent updates below use the
            // resulting position, so unlisted axes keep their current value there.
            double x = 0, y = 0, z = 0;
            double currentPosX = cx;
            double currentPosY = cy;
            double currentPosZ = cz;
            bool isChanged = false, isXChanged = false, isYChanged = false, isZChanged = false;
            string[] arrCoord = sParam.Split(' ');
            isChanged = false;
            char[] charLine = sParam.ToCharArray();
            int cnt = sParam.Length;
            // Characters are scanned one at a time, and GetDoubleFromCharArr moves k past each
            // number, so words may be joined ("X10Y5") or spaced. Other letters, such as F, and
            // the digits that follow them match no case and are skipped.
            for (int k = 0; k < cnt; k++)
            {
                char tempChar = charLine[k];
                if (tempChar > 90 && tempChar < 123)
                {
                    tempChar = (char)(tempChar - 32);
                }
                switch (tempChar)
                {
                    case 'X':
                        {
                            x = GetDoubleFromCharArr(ref k, charLine);
                            // A word equal to the current coordinate does not count as a change:
                            // with cx = 10, "X10" alone adds no line.
                            if (x != cx)
                            {
                                currentPosX = x;
                                isChanged = true;
                                isXChanged = true;
                            }
                            break;
                        }
                    case 'Y':
                        {
                            y = GetDoubleFromCharArr(ref k, charLine);
                            if (y != cy)
                            {
                                currentPosY = y;
                                isChanged = true;
                                isYChanged = true;
                            }

                            break;
                        }
                    case 'Z':
                        {
                            z = GetDoubleFromCharArr(ref k, charLine);
                            if (z != cz)
                            {
                                currentPosZ = z;
                                isChanged = true;
                                isZChanged = true;
                            }
                            break;
                        }

                }
            }

            if (isChanged)
            {
                // The line runs from the old position to the new one: from (0, 0, 0), "X10 Y5"
                // gives a line to (10, 5, 0), and cx and cy then become 10 and 5.
                LORDERIAEntity eLine = iEtyCreate.CreateEntity(EN_EntityType.LINE);
                LORDERIALine line = eLine as LORDERIALine;
                line.StartPoint.X = cx;
                line.StartPoint.Y = cy;
                line.StartPoint.Z = cz;

                if (isXChanged)
                    line.EndPoint.X = x;
                else
                    line.EndPoint.X = cx;

                if (isYChanged)
                    line.EndPoint.Y = y;
                else
                    line.EndPoint.Y = cy;

                if (isZChanged)
                    line.EndPoint.Z = z;
                else
                    line.EndPoint.Z = cz;


                #region MinMax Extent Setting
                // Each value is tested against both the minimum and the maximum, so with fresh
                // extents the first value sets both.
                if (minX > currentPosX)
                    minX = currentPosX;
                if (maxX < currentPosX)
                    maxX = currentPosX;

                if (minY > currentPosY)
                    minY = currentPosY;
                if (maxY < currentPosY)
                    maxY = currentPosY;

                if (minZ > currentPosZ)
                    minZ = currentPosZ;
                #endregion
                // The position is updated only after the line is built, because the start point
                // must still be the old position.
                cx = currentPosX;
                cy = currentPosY;
                cz = currentPosZ;

                iEtyCreate.AddToList(ref eLine);
            }

        }

        private double GetDoubleFromCharArr(ref int i, char[] charLine)
        {
            double temp = 0;
            string tempStr = "";
            int cnt = charLine.Length;
            int j = i + 1;
            for (; j < cnt; j++)
            {
                char tempChar = charLine[j];
                if (tempChar > 90 && tempChar < 123)
                {
                    tempChar = (char)(tempChar - 32);
                }
                if (tempChar == '+' || tempChar == '.' || tempChar == '-' || tempChar == 'E' || (tempChar >= '0' && tempChar <= '9'))
                {
                    tempStr += Convert.ToString(tempChar);
                }
                else
                    break;
            }
            if (tempStr != "")
                temp = Convert.ToDouble(tempStr);
            i = j - 1;	// j값보다 -1 의 값만큼이 실제 length 된다

            return temp;
        }

        private void CCWCirculerIntpol(string sParam, EN_EllipseDirection dir)
        {
            bool fullCircle = true;
            double x = cx, y = cy, z = 0, i = cx, j = cy, r = 0;

            sParam = sParam.TrimEnd(' ');
            // Words must be separated by spaces here, unlike in LinearIntpol.
            string[] arrCoord = sParam.Split(' ');
            string temp = null;
            for (int m = 0; m < arrCoord.Length; m++)
            {
                // The empty piece left by the space after the G word is skipped by this length
                // check.
                if (arrCoord[m].Length != 0)
                {
                    temp = arrCoord[m].Substring(0, 1);
                    char c = Convert.ToChar(temp);
                    if (c < 90)
                        c = (char)(c + 32);
                    switch (c)
                    {
                        case 'x':
                            temp = arrCoord[m].Substring(1, arrCoord[m].Length - 1);
                            x = Convert.ToDouble(temp);
                            break;
                        case 'y':
                            temp = arrCoord[m].Substring(1, arrCoord[m].Length - 1);
                            y = Convert.ToDouble(temp);
                            break;
                        case 'z':
                            temp = arrCoord[m].Substring(1, arrCoord[m].Length - 1);
                            z = Convert.ToDouble(temp);
                            break;
                        case 'i':	// Got to I Position
                            temp = arrCoord[m].Substring(1, arrCoord[m].Length - 1);
                            i = Convert.ToDouble(temp) + cx;
                            break;
                        case 'j':	//Got to J Position
                            temp = arrCoord[m].Substring(1, arrCoord[m].Length - 1);
                            j = Convert.ToDouble(temp) + cy;
                            break;
                        case 'r':
                            // An R word sets fullCircle to false, and the arc branch below builds
                            // the arc only while fullCircle is still true.
                            fullCircle = false;
                            temp = arrCoord[m].Substring(1, arrCoord[m].Length - 1);
                            r = Convert.ToDouble(temp);
                            break;
                        default:
                            break;
                    }
                }
            }
            // A move whose end differs from the start produces an arc; an end equal to the start
            // produces a full circle in the else branch.
            if (cx != x || cy != y)
            {
                LORDERIAEntity eArc = iEtyCreate.CreateEntity(EN_EntityType.ARC);
                LORDERIAArc arc = eArc as LORDERIAArc;
                if (fullCircle)
                {
                    double dAngle;
                    // Angles are in radians, measured from the centre. From (0, 0) with "X10 Y0 I5
                    // J0", the centre is (5, 0), the start angle is atan2(0, -5) = pi and the end
                    // angle is atan2(0, 5) = 0.
                    dAngle = Math.Atan2((cy - j), (cx - i));
                    arc.StartParam = dAngle;
                    dAngle = Math.Atan2((y - j), (x - i));
                    arc.EndParam = dAngle;
                    // For clockwise moves the start and end angles are swapped and Direction is
                    // set to CW, so the example above becomes start 0 and end pi.
                    if (dir == EN_EllipseDirection.CW)
                    {
                        dAngle = arc.StartParam;
                        arc.StartParam = arc.EndParam;
                        arc.EndParam = dAngle;
                        arc.Direction = EN_EllipseDirection.CW;
                    }

                    arc.CenterPoint.X = i;
                    arc.CenterPoint.Y = j;
                    // The radius is the distance from the centre to the end point, 5 in the
                    // example.
                    arc.Radius = Math.Sqrt((i - x) * (i - x) + (j - y) * (j - y));
                    iEtyCreate.AddToList(ref eArc);
                    #region MinMax Extent Setting
                    // Only the end point widens the extents; the points along the arc between
                    // start and end are not included.
                    if (minX > x)
                        minX = x;
                    if (maxX < x)
                        maxX = x;

                    if (minY > y)
                        minY = y;
                    if (maxY < y)
                        maxY = y;
                    #endregion
                    cx = x;
                    cy = y;
                }
            }
            else
            {
                // A full circle is centred on (i, j), and its radius is the distance from the
                // centre to the current point; the position and the extents do not change.
                LORDERIAEntity eCircle = iEtyCreate.CreateEntity(EN_EntityType.CIRCLE);
                LORDERIACircle circle = eCircle as LORDERIACircle;
                circle.Radius = Math.Sqrt((i - x) * (i - x) + (j - y) * (j - y));
                circle.CenterPoint.X = i;
                circle.CenterPoint.Y = j;
                iEtyCreate.AddToList(ref eCircle);
            }
        }

        /// <summary>
        /// A rapid move changes the position without creating an entity: "X5 Y-2" sets cx = 5 and
        /// cy = -2, and the next line starts there.
        /// </summary>
        private void RapidPos(string sParam)
        {
            string[] arrCoord = sParam.Split(' ');
            char[] charLine = sParam.ToCharArray();
            int nLength = sParam.Length;
            for (int k = 0; k < nLength; k++)
            {
                char tempChar = charLine[k];
                if (tempChar > 90 && tempChar < 123)		//문자가 소문자일 때
                {
                    tempChar = (char)(tempChar - 32);
                }
                switch (tempChar)
                {
                    case 'X':
                        cx = GetDoubleFromCharArr(ref k, charLine);
                        break;
                    case 'Y':
                        cy = GetDoubleFromCharArr(ref k, charLine);
                        break;
                    case 'Z':
                        cz = GetDoubleFromCharArr(ref k, charLine);
                        break;
                }
            }
            #region MinMax 영역 Setting
            // Unlike a linear move, a rapid move updates both the Z minimum and the Z maximum.
            if (minX > cx)
                minX = cx;
            if (maxX < cx)
                maxX = cx;

            if (minY > cy)
                minY = cy;
            if (maxY < cy)
                maxY = cy;

            if (minZ > cz)
                minZ = cz;
            if (maxZ < cz)
                maxZ = cz;
            #endregion
        }

        #endregion

        /// <summary>
        /// When no motion was read, ExtMin stays at Double.MaxValue and ExtMax at Double.MinValue.
        /// </summary>
        private void ReadComplete()
        {
            if (fileStreamReader != null)
                fileStreamReader.Close();

            LORDERIAHeader header = iEtyCreate.GetHeader();
            header.ExtMin.X = minX;
            header.ExtMin.Y = minY;
            header.ExtMax.X = maxX;
            header.ExtMax.Y = maxY;
            header.ExtMin.Z = minZ;
            header.ExtMax.Z = maxZ;

            // This is called last, after the header has received the extents.
            iEtyCreate.ReadComplete();
        }

        #endregion

        private string ReadLineFromGCODE()
        {
            string result = "";
            try
            {
                result = fileStreamReader.ReadLine();
                // Strips a leading block number, e.g. "N10 G1 X5" or "N10G1X5" becomes "G1 X5" or
                // "G1X5", and a lone "N10" becomes empty.
                if (result.IndexOf("N") == 0)
                {
                    int nPos = 1;  // from  N0 G1 Xnnn Ynnn ==> G1 Xnnn Ynnn
                    while (nPos < result.Length && char.IsDigit(result[nPos])) nPos++;
                    result = result.Remove(0, nPos).TrimStart();
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the console and the current result is returned; once
                // ReadLine has reached the end of input, that result is null and the caller's loop
                // stops.
                System.Console.WriteLine("AIReader.ReadLineFromGCODE() : " + ex.Message);
            }

            return result;
        }

        protected override bool ReadFile(string fileName)
        {
            bool result = false;
            if (iEtyCreate != null)
            {
                // The boolean from ClearDocument gates the read; when it is false, no line is read
                // and false is returned.
                bool fromPath = iEtyCreate.ClearDocument();
                try
                {
                    if (fileName != "" && fromPath)
                    {
                        // An earlier reader is closed before it is replaced; the new one is closed
                        // by ReadComplete at the end of ReadGCODEFile.
                        if (fileStreamReader != null)
                            fileStreamReader.Close();

                        if (File.Exists(fileName))
                        {
                            fileStreamReader = new StreamReader(fileName);

                            LORDERIAHeader header = iEtyCreate.GetHeader();
                            header.ImportFileName = fileName;

                            ReadGCODEFile();

                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception raised while parsing, such as a FormatException from a
                    // malformed number, ends the read with false.
                    System.Console.WriteLine("AIReader.Read(string fName) : " + ex.Message);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// The given stream is taken over and closed by ReadComplete. This overload makes no
        /// ClearDocument call and has no try block, so a parse exception reaches the caller.
        /// </summary>
        protected override bool ReadFile(StreamReader fileStream)
        {
            bool result = false;

            if (fileStreamReader != null)
                fileStreamReader.Close();

            if (fileStream != null)
            {
                fileStreamReader = fileStream;
                LORDERIAHeader header = iEtyCreate.GetHeader();
                ReadGCODEFile();
                result = true;
            }
            return result;
        }
    }
}
