/*
 * Reads HPGL plotter text from a stream and turns its pen commands into line segments, grouped
 * into one point list per pen number. HPGL_IMPORT splits each line into semicolon-separated
 * commands. PU, PD, PA and PR update a current position and pen state held in instance fields, and
 * each drawn move is appended as a pair of scaled points to the list of the selected pen. SP
 * changes which list receives the points. Position, pen state and the coordinate separator live in
 * fields, so they carry over between calls on the same instance.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;


namespace TorvaTo
{
    public class PLTImport
    {
        /// <summary>
        /// Last pen position in raw plotter units; the starting -1 values are used as the start of
        /// a drawn segment if a draw comes before any move sets a position.
        /// </summary>
        float oldX = -1, oldY = -1;
        float curX, curY;
        bool penDW = false;
        /// <summary>
        /// Coordinate separator, where '0' means not yet chosen; it is fixed once by the first
        /// coordinate command and then reused for every later command and call.
        /// </summary>
        char[] sqSym = new char[] { '0' };
        /// <summary>
        /// Set on pen-up so that the first position reached afterwards is recorded as the start of
        /// the new stroke.
        /// </summary>
        bool startCheck = true;

        //PLT Importer
        public bool HPGL_IMPORT(ref StreamReader pStRd, ref List<List<PointF>> listGp)
        {
            // Raw coordinates are multiplied by this before storing, e.g. 400 units becomes 10.
            float curImportScaleFactor = 0.025f;

            float firstX = 0, firstY = 0;


            bool statusOK = true;
            string a;

            // The caller's list is replaced, and list 0 is created up front so points drawn before
            // any SP command go to pen 0.
            listGp = new List<List<PointF>>();
            listGp.Add(new List<PointF>());
            List<PointF> currPath = listGp[0];

            try
            {
                int currentPath = 0;
                // Each text line is split on ';' by itself, so a command broken across two lines
                // becomes two separate fragments.
                while ((a = pStRd.ReadLine()) != null)
                {
                    string[] splitString = a.Split(";".ToCharArray());
                    foreach (string splitLine in splitString)
                    {
                        // Commands are uppercased and trimmed; empty fragments, such as the one
                        // after a trailing ';', are skipped.
                        a = splitLine.ToUpper().Trim();

                        if (!a.Equals(""))
                        {
                            // A fragment of one character other than P reaches Substring(0, 2) in
                            // the SP check and throws, which ends the whole import with false.
                            if (a.Substring(0, 1).Equals("P")) //Pen down or up
                            {
                                // A bare PU or PD only changes pen state; P commands of length 3
                                // or 4 are ignored.
                                if (a.Length == 2) //Just PU or PD
                                {
                                    if (a.Equals("PU"))
                                    {
                                        startCheck = true;
                                        penDW = false;
                                    }
                                    else if (a.Equals("PD"))
                                    {
                                        penDW = true;
                                    }
                                }
                                else if (a.Length >= 5)
                                {
                                    int movetype = 0;
                                    // Removes NUL characters from the command text.
                                    a = a.Replace("\0", "");//See if this step is a solution to bad strings
                                    // When commas are present, spaces are dropped so "10, 20"
                                    // splits on the comma alone.
                                    if (a.IndexOf(",") >= 0)
                                    {
                                        a = a.Replace(" ", ""); //Fix for not pa commands but replacing spaces in commas
                                    }

                                    // Move codes: 1 absolute move, 2 absolute draw, 3 relative
                                    // move, 4 relative draw. PU and PD with coordinates also set
                                    // penDW, so later PA or PR commands follow that pen state.
                                    switch (a.Substring(0, 2))
                                    {
                                        case "PU":
                                            movetype = 1;
                                            penDW = false;
                                            break;
                                        case "PD":
                                            movetype = 2;
                                            penDW = true;
                                            break;
                                        case "PA":
                                            movetype = penDW ? 2 : 1;
                                            break;
                                        case "PR":
                                            movetype = penDW ? 4 : 3;
                                            break;

                                        default:
                                            movetype = 0;
                                            break;
                                    }

                                    if (movetype != 0)
                                    {
                                        // Strips the two command letters, leaving only the
                                        // coordinate list.
                                        a = a.Remove(0, 2);

                                        // Space is chosen if the remaining text contains one,
                                        // otherwise comma; the choice is never revisited.
                                        if (sqSym[0] == '0')
                                            sqSym[0] = a.IndexOf(" ") >= 0 ? ' ' : ',';

                                        string[] pltParse = a.Split(sqSym, StringSplitOptions.RemoveEmptyEntries);
                                        for (int j = 0; j < pltParse.Length; j++)
                                        {
                                            // Removes any leftover separator characters and
                                            // embedded "PA" from each token before number parsing.
                                            pltParse[j] = pltParse[j].Replace(",", "");
                                            pltParse[j] = pltParse[j].Replace(" ", "");
                                            pltParse[j] = pltParse[j].Replace("PA", "");
                                        }

                                        // Only an even count of at least two numbers is used; an
                                        // odd count drops the whole command.
                                        if ((pltParse.Length >= 2) && ((pltParse.Length % 2) == 0))
                                        {
                                            // Runs once per x,y pair, e.g. "PD10,20,30,40" draws
                                            // to (10,20) and then to (30,40). A token that is not
                                            // a number makes Convert.ToSingle throw, and the outer
                                            // catch returns false.
                                            for (int i = 0; i <= Math.Floor((float)pltParse.Length / 2) - 1; i++)
                                            {
                                                int index = i * 2;
                                                switch (movetype)
                                                {
                                                    case 1:
                                                        // Moves the position without adding any points.
                                                        oldX = Convert.ToSingle(pltParse[index]);
                                                        oldY = Convert.ToSingle(pltParse[index + 1]);
                                                        firstX = oldX;
                                                        firstY = oldY;
                                                        startCheck = false;
                                                        break;
                                                    case 2:
                                                        curX = Convert.ToSingle(pltParse[index]);//PA x
                                                        curY = Convert.ToSingle(pltParse[index + 1]);//PA y
                                                        // Zero-length moves add nothing. Each segment is
                                                        // stored as its own start and end point, so the list
                                                        // holds point pairs rather than a connected
                                                        // polyline.
                                                        if (oldX != curX || curY != oldY)
                                                        {
                                                            currPath.Add(new PointF(oldX * curImportScaleFactor, oldY * curImportScaleFactor));
                                                            currPath.Add(new PointF(curX * curImportScaleFactor, curY * curImportScaleFactor));
                                                        }
                                                        oldX = curX;
                                                        oldY = curY;
                                                        if (startCheck)
                                                        {
                                                            firstX = oldX;
                                                            firstY = oldY;
                                                            startCheck = false;
                                                        }
                                                        break;
                                                    case 3:
                                                        // A relative pen-up move offsets the last position
                                                        // without drawing.
                                                        oldX = oldX + Convert.ToSingle(pltParse[index]);
                                                        oldY = oldY + Convert.ToSingle(pltParse[index + 1]);
                                                        firstX = oldX;
                                                        firstY = oldY;
                                                        startCheck = false;
                                                        break;
                                                    case 4:
                                                        // A relative draw goes from the last position by the
                                                        // given offsets, e.g. from (100,100) with "PR50,0"
                                                        // to (150,100).
                                                        curX = oldX + Convert.ToSingle(pltParse[index]);//PR x
                                                        curY = oldY + Convert.ToSingle(pltParse[index + 1]);//PR y

                                                        if (oldX != curX || curY != oldY)
                                                        {
                                                            currPath.Add(new PointF(oldX * curImportScaleFactor, oldY * curImportScaleFactor));
                                                            currPath.Add(new PointF(curX * curImportScaleFactor, curY * curImportScaleFactor));
                                                        }

                                                        oldX = curX;
                                                        oldY = curY;
                                                        if (startCheck)
                                                        {
                                                            firstX = oldX;
                                                            firstY = oldY;
                                                            startCheck = false;
                                                        }
                                                        break;
                                                }
                                            }

                                        }
                                    }

                                }
                            }
                            else if (a.Substring(0, 2).Equals("SP"))//Go To different Pen
                            {
                                try
                                {
                                    // With "SP" alone, int.Parse gets an empty string and throws,
                                    // which selects pen 0; a negative number fails at the indexer
                                    // below with the same result.
                                    string aux = a.Remove(0, 2);
                                    currentPath = int.Parse(aux);
                                    // Grows the list so the pen index is valid, e.g. SP3 with one
                                    // list adds three, leaving pens 1 and 2 empty.
                                    while (currentPath + 1 > listGp.Count)
                                    {
                                        listGp.Add(new List<PointF>());
                                    }
                                    currPath = listGp[currentPath];
                                }
                                catch (Exception)
                                {
                                    currentPath = 0;
                                    currPath = listGp[currentPath];
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception stops reading; points already added stay in listGp, and the method
                // returns false.
                statusOK = false;
            }
            finally
            {
                //This is called no matter what
                if (pStRd != null)
                {
                    // Closes the caller's reader and clears the caller's variable through ref, so
                    // the stream cannot be reused after import.
                    pStRd.Close();
                    pStRd = null;
                }
            }
            return statusOK;


        }

    }
}
