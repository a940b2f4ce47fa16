/*
 * Reads an Adobe Illustrator file, which is PostScript-style text, line by line and turns it into
 * LORDERIA entities through iEtyCreate. The header comments give the drawing extents and units,
 * and each layer block's path operators become lines, cubic Béziers, hatches and text entities.
 * Each line is sent on by its last space-separated word. Between lines the reader keeps the
 * current point (cx, cy), the entities of the path being built (currentList), the compound-path
 * state, the stroking parameters, and the font name, height and width factor, which carry over
 * from one text block to the next. The calls must run in order: ReadFile, then ReadComments, which
 * must succeed, then each layer, then the optional hatch-pattern step, and last ReadComplete,
 * which closes the stream. Font names are resolved by scanning the system font folder once and
 * reading TrueType name tables and PFM files.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using LORDERIA.ObjectLibrary;
using LORDERIA.TTF;
using LORDERIA.Reader;
using LORDERIA.Reader.AI;
using FONT_PROPERTIES = LORDERIA.TTF.TTFFontTables.FONT_PROPERTIES;
using TTF_OFFSET_TABLE = LORDERIA.TTF.TTFFontTables.TTF_OFFSET_TABLE;
using TTF_TABLE_DIRECTORY = LORDERIA.TTF.TTFFontTables.TTF_TABLE_DIRECTORY;
using TTF_NAME_TABLE_HEADER = LORDERIA.TTF.TTFFontTables.TTF_NAME_TABLE_HEADER;
using TTF_NAME_RECORD = LORDERIA.TTF.TTFFontTables.TTF_NAME_RECORD;

namespace LORDERIA.Reader.AI
{
    /// <summary>
    /// Overrides the two ReadFile entry points of FileReader, and both of them lead to ReadAIFile.
    /// The font list in nameList is filled once and is then reused for every later lookup made by
    /// this instance.
    /// </summary>
    public class AIReader : FileReader
    {
        #region Private members

        /// <summary>
        /// Counts the line entities that ReadLine creates for L and l operators.
        /// </summary>
        private int nLine = 0;
        /// <summary>
        /// Set on the first SearchForPs call, so the system font folder is scanned only once per
        /// instance.
        /// </summary>
        private bool fontDirScanned = false;
        /// <summary>
        /// nBezier counts Bézier segments and nLayer counts layer starts. nTextBlock numbers the
        /// "ATXT" style names and is shared by point text and area text, so every text line they
        /// emit gets a style name of its own.
        /// </summary>
        private int nBezier, nLayer, nTextBlock = 0;
        /// <summary>
        /// Holds a FONT_PROPERTIES entry for each .ttf and .pfm file in the system font folder. It
        /// is filled on the first SearchForPs call.
        /// </summary>
        private ArrayList nameList = new ArrayList();

        /// <summary>
        /// Is EN_COMPOUND_PATH_START between *u and *U. In that state, path entities are kept only
        /// in currentList and the b, B, f and F fill operators do nothing, so a compound path
        /// becomes one hatch at *U.
        /// </summary>
        private PathState pathState = PathState.EN_COMPOUND_PATH_FINISHED;
        
        /// <summary>
        /// cx and cy are the current point: m sets them, and every line or curve starts there and
        /// moves them to its end point. fheight is the text height from the last Tf, already scaled
        /// by TTFUtil.AItoDXFScaler.
        /// </summary>
        private double fheight = 0, cx = 0, cy = 0;
        /// <summary>
        /// fname is the font file name that gets written into each text style. csName is set from
        /// font lookups in point and area text.
        /// </summary>
        private string fname = "", csName = "";
             
        /// <summary>
        /// Entities of the current path, or of the whole compound path. A new list is made on each
        /// m outside a compound path and the list is cleared on *u. Hatch boundaries, ClosePath and
        /// the n/N/Bb disabling all read from it.
        /// </summary>
        private ArrayList currentList = new ArrayList();
        /// <summary>
        /// Every hatch created by a fill operator. PrcessFilledAreas later gives all of them a
        /// pattern or removes them all from the document.
        /// </summary>
        private ArrayList filledList = new ArrayList();
        /// <summary>
        /// Numbers the "THTXT_" style names made by ReadPathText.
        /// </summary>
        private int nPathTextBlock = 0;
        /// <summary>
        /// The four components read by the last k line.
        /// </summary>
        double[] fillColor = new double[4];

        /// <summary>
        /// Every ReadLineFromAI call reads from this stream. It is closed by ReadComplete, or
        /// before a new file or stream replaces it.
        /// </summary>
        private StreamReader fileStreamReader;
        /// <summary>
        /// The stroke thickness, join and cap are set by ReadLineStrokingParameters and copied onto
        /// every new path entity. They keep their values across paths and layers until a later w, j
        /// or J line changes them.
        /// </summary>
        private double lineThickness = 0;
        private EN_LineBendType lineJoinType;
        private EN_LineEndType lineCapType;
        /// <summary>
        /// Once a %%HiResBoundingBox line is seen, later %%BoundingBox lines are ignored.
        /// </summary>
        private bool hiresolutionBBoxFound = false;

        /// <summary>
        /// The matrix from the last Tp line of area text. It maps text-line points when that text
        /// is rotated.
        /// </summary>
        private TextTransform textMatrix = new TextTransform();
        /// <summary>
        /// Horizontal text scale: 1.0 by default, changed by Tz in path text, and applied to both
        /// path text and point text.
        /// </summary>
        private double xWidthFact = 1.0;

        /// <summary>
        /// The render mode from the last Tr line. Point text disables its output when the mode is
        /// Invisible or MaskedOnly.
        /// </summary>
        private TextState textState = TextState.Filled;

        #endregion Private members

        #region Public members

        /// <summary>
        /// The base constructor does the setup; the fields above start with their declared values.
        /// </summary>
        public AIReader() : base() { }

        #endregion Public members

        #region Protected members

        /// <summary>
        /// Clears the current document, opens the named file and parses it. It returns false if
        /// there is no entity creator, the name is empty, the clear fails, the file is missing, or
        /// any exception is thrown while reading.
        /// </summary>
        protected override bool ReadFile(string fileName)
        {
            bool ret = false;
            // With no entity creator, nothing is opened and the result stays false.
            if (iEtyCreate != null)
            {
                // The document is cleared before the file name is checked, so even a call that
                // then fails leaves the document empty when the clear succeeds.
                bool fClearSuccess = iEtyCreate.ClearDocument();
                
                try
                {
                    if (fileName != "" && fClearSuccess)
                    {
                        // A stream left over from an earlier read is closed before it is replaced.
                        if (fileStreamReader != null)
                        {
                            fileStreamReader.Close();
                        }
                        if (File.Exists(fileName))
                        {
                            fileStreamReader = new StreamReader(fileName);

                            // Records the source path in the document header before any content is
                            // parsed.
                            LORDERIAHeader header = iEtyCreate.GetHeader();
                            header.ImportFileName = fileName;

                            ret = ReadAIFile();
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any exception from opening or parsing ends up here; only its message goes to
                    // the console, and the method returns false.
                    Console.WriteLine("AIReader.Read(string fName) : " + exception.Message);
                    ret = false;
                }
            }
            return ret;

        }
        
        /// <summary>
        /// Parses from a stream the caller supplies, without clearing the document and without
        /// setting ImportFileName. A successful read closes that stream through ReadComplete.
        /// </summary>
        protected override bool ReadFile(StreamReader fileStream)
        {
            bool ret = false;

            // The previously held stream is closed even when the new stream is null; in that case
            // the method returns false.
            if (fileStreamReader != null)
            {
                fileStreamReader.Close();
            }

            if (null != fileStream)
            {
                this.fileStreamReader = fileStream;

                LORDERIAHeader header = iEtyCreate.GetHeader();

                // There is no try/catch here, so a parse exception goes straight to the caller.
                ret = ReadAIFile();
            }
        
            return ret;
        }

        #endregion Protected members

        #region Private members

        /// <summary>
        /// Checks the header comments, then reads layer blocks until %%EOF. After that it
        /// optionally gives hatch patterns to the filled areas and finishes the read. It returns
        /// false only when ReadComments rejects the file.
        /// </summary>
        private bool ReadAIFile()
        {
            // Read Comments first, to identify the AI version, Units, size etc
            // If not successful, then return 

            if (!ReadComments())
            {
                return false;
            }

            string tmpStr;
            int fPos, fLength, subLength;
            string stmp;

            while(true)
            {
                // The loop stops only on a line that is exactly %%EOF after trailing whitespace is
                // trimmed. At the end of the stream ReadLine yields null, TrimEnd then throws, and
                // ReadFile(string) turns that into false.
                tmpStr = ReadLineFromAI();
                tmpStr = tmpStr.TrimEnd();   
                if(tmpStr == "%%EOF")
                    break;                
                fLength = tmpStr.Length;
                // Takes the last space-separated word as the command. For "100 200 L",
                // LastIndexOf(' ') is 7, so fPos is 8 and the substring is "L". For a line with no
                // space, fPos is -1 + 1 = 0, so the whole line is the command.
                fPos = tmpStr.LastIndexOf(' ');
                fPos += 1;
                subLength = fLength - fPos;
                stmp = tmpStr.Substring(fPos, subLength);

                // Only a layer start does anything at this level. ReadLayer reads up to and
                // including its own %AI5_EndLayer-- line, so everything outside layers is skipped.
                switch(stmp)
                {
                    case "%AI5_BeginLayer":
                        nLayer++;
                        ReadLayer();
                        break;

                    case "%AI5_EndLayer--":
                        break;
                }
            }

            // check if autofill is on
            object obj = conversionSettings.GetSetting(EN_FileExportSettings.PopHatchDialogForFilledObjects);
            // A missing setting counts as on, so hatching is offered unless the setting is
            // explicitly false.
            bool autofill = (obj == null || (bool)obj);

            // Runs before ReadComplete because it changes or removes hatches that are already in
            // the entity list.
            if (autofill)
                PrcessFilledAreas();

            // Closes the stream and tells the entity creator that reading is done.
            ReadComplete();

            return true;
        }

        /// <summary>
        /// Reads one layer block up to %AI5_EndLayer--. It builds the layer object and turns each
        /// path or text operator into entities. Each entity gets the layer's current name and is
        /// added to the document at once, or at *U when it belongs to a compound path.
        /// </summary>
        private void ReadLayer()
        {
            string tmpStr;
            string[] sWords = new string[10];
            LORDERIAEntity tmpEty = null;

            //X and Y values are populated everytime a BeginPath or Move command is read.
            //The action is required for them to be available to lines and beziers read further.
            cx = 0;
            // The current point starts at the origin in each layer.
            cy = 0;
            try
            {
                // The layer object exists from the start so Ln and Lb can fill it in. It joins the
                // document only when its Lb line is read.
                LORDERIALayer layer = (LORDERIALayer)iEtyCreate.CreateEntity(EN_OtherObjectType.LAYER);

                while (true)
                {
                    tmpStr = ReadLineFromAI();
                    tmpStr = tmpStr.TrimEnd();   
                    if(tmpStr == "%AI5_EndLayer--")
                        break;                
                    int fLength = tmpStr.Length;
                    int fPos = tmpStr.LastIndexOf(' ');
                    fPos += 1;
                    int subLength = fLength - fPos;
                    string sCommand = tmpStr.Substring(fPos, subLength);
                    // tmpEty is reset on every line, so the code after the switch only handles an
                    // entity created by this line.
                    tmpEty = null;
                    switch(sCommand)
                    {
                            
                        case "Ln":
                            // Sets the name on the same layer object, so it takes effect even
                            // after Lb has already added the layer.
                            ReadLayerName(tmpStr, ref layer);
                            break;
                        case "Lb":
                            GetLayerAttr(tmpStr, ref layer);
                            // Attributes are read first, so the layer is added with its flags
                            // already set.
                            iEtyCreate.AddToList(ref layer);
                            break;
                        case "L":
                        case "l":
                            // A line containing '%' anywhere is skipped. Otherwise a line is drawn
                            // from the current point, and it takes whatever layer name is set at
                            // this moment.
                            if(tmpStr.IndexOf('%') < 0)
                            {
                                ReadLine(tmpStr, ref tmpEty);
                                tmpEty.LayerName = layer.Name;
                            }
                            break;
                        case "C":
                        case "c":
                            if(tmpStr.IndexOf('%') < 0)
                            {
                                // A C or c line gives three point pairs. The curve starts at the
                                // current point, and its last pair becomes the new current point.
                                ReadThirdBezier(tmpStr, ref tmpEty);
                                tmpEty.LayerName = layer.Name;
                            }
                            break;
                        case "Y":
                        case "y":
                            if(tmpStr.IndexOf('%') < 0)
                            {
                                // Passing false means the Y form: the first point pair is the
                                // first control point, and the end point is repeated as the
                                // second.
                                ReadSecondBezier(tmpStr, ref tmpEty, false);
                                tmpEty.LayerName = layer.Name;
                            }
                            break;
                        // "V" and "Y" both carry two point pairs; "V" repeats the current point as
                        // the first control point, "Y" the end point as the second.
                        case "V":
                        case "v":
                            if(tmpStr.IndexOf('%') < 0)
                            {
                                ReadSecondBezier(tmpStr, ref tmpEty, true);
                                tmpEty.LayerName = layer.Name;
                            }
                            break;
                        case "m":
                            // Outside a compound path every moveto starts a fresh currentList.
                            // Inside one, all subpaths collect in the same list for the hatch made
                            // at *U.
                            if(pathState != PathState.EN_COMPOUND_PATH_START)
                            {
                                currentList = new ArrayList();
                            }
                            if(tmpStr.IndexOf('%') < 0)
                            {
                                // The first two words become the new current point. A line
                                // containing '%' still resets the list but leaves the point where
                                // it was.
                                sWords = tmpStr.Split(' ');
                                cx = Convert.ToDouble(sWords[0]);
                                cy = Convert.ToDouble(sWords[1]);
                            }
                            break;
                        case "n":
                            // n, N and Bb mark every entity of the current path as disabled.
                            // Entities already added to the document stay there, only disabled.
                            for(int i = 0; i < currentList.Count; i++)
                                ((LORDERIAEntity)currentList[i]).Enable = false;
                            break;
                        case "N":
                            for(int i = 0; i < currentList.Count; i++)
                                ((LORDERIAEntity)currentList[i]).Enable = false;
                            break;
                        case "Bb":
                            for(int i = 0; i < currentList.Count; i++)
                                ((LORDERIAEntity)currentList[i]).Enable = false;
                            break;
                        case "k":
                            // The fill colour is stored only; none of the entity-building code
                            // here reads it.
                            SetFillColor(tmpStr);
                            break;
                        case "b":
                            // b builds a hatch from the path as it is, with no closing line, and
                            // both adds it to the document and tracks it in filledList.
                            if(pathState != PathState.EN_COMPOUND_PATH_START)
                            {
                                tmpEty = ImportHatchEx(currentList);	
                                iEtyCreate.AddToList(ref tmpEty);
                                filledList.Add(tmpEty);
                            }
                            break;
                        case "B":
                            if(pathState != PathState.EN_COMPOUND_PATH_START)
                            {
                                // B adds a closing line, if one is needed, to both the path and
                                // the document before the hatch is built, so the hatch boundary
                                // includes it.
                                LORDERIAEntity closeEty = ClosePath(currentList);
                                if(closeEty != null)
                                {
                                    currentList.Add(closeEty);
                                    iEtyCreate.AddToList(ref closeEty);
                                }
			
                                tmpEty = ImportHatchEx(currentList);
							
                                iEtyCreate.AddToList(ref tmpEty);
                                filledList.Add(tmpEty);
                            }
                            break;
                        case "f":
                            if(pathState != PathState.EN_COMPOUND_PATH_START)
                            {
                                tmpEty = ImportHatchEx(currentList);
                                iEtyCreate.AddToList(ref tmpEty);
                                filledList.Add(tmpEty);
                            }
                            break;
                        case "F":
                            if(pathState != PathState.EN_COMPOUND_PATH_START)
                            {
                                // F closes and fills only a non-empty path. For an empty
                                // currentList it does nothing, which keeps ImportHatchEx from
                                // being called on an empty list.
                                bool fcond = pathState == PathState.EN_COMPOUND_PATH_FINISHED && currentList.Count > 0;
				
                                if(fcond)
                                {
                                    LORDERIAEntity closeEty = ClosePath(currentList);
                                    if(closeEty != null)
                                    {
                                        currentList.Add(closeEty);
                                        iEtyCreate.AddToList(ref closeEty);
                                    }

                                    tmpEty = ImportHatchEx(currentList);
								
                                    iEtyCreate.AddToList(ref tmpEty);
                                    filledList.Add(tmpEty);
							
                                }
                            }

                            break;
                        case "To":
                        {
                            // The first word picks the kind of text block: 0 is point text, 1 is
                            // area text and 2 is path text. Each reader reads up to its "TO" line.
                            // Any other value leaves the block's lines to this switch, which
                            // ignores the text operators.
                            sWords = tmpStr.Split(' ');
                            if(sWords[0] == "0")
                                ReadPointText_2(layer.Name);
                            else if(sWords[0] == "1")
                                ReadAreaText_2(layer.Name);
                            else if(sWords[0] == "2")
                                ReadPathText(layer.Name);
                        }
                            break;
                        case "*u":
                            // Starts a compound path. The list is cleared instead of replaced, and
                            // m lines keep it while the state is START.
                            pathState = PathState.EN_COMPOUND_PATH_START;
                            this.currentList.Clear();
                            break;
                        case "*U":
                            // Ends the compound path. One hatch is built from all the collected
                            // subpaths, and only then are those subpath entities added to the
                            // document, because they were held back while the state was START.
                            pathState = PathState.EN_COMPOUND_PATH_FINISHED;
                            tmpEty = ImportHatchEx(currentList);
                            iEtyCreate.AddToList(ref tmpEty);
                            filledList.Add(tmpEty);
                            for(int i = 0; i < currentList.Count; i++)
                            {
                                LORDERIAEntity currEty = (LORDERIAEntity)currentList[i];
                                iEtyCreate.AddToList(ref currEty);
                            }
                            break;
                        case "w":
                        case "j":
                        case "J":
                        case "i":
                        case "M":
                        case "D":
                        case "d":
                            // Every stroking-related line goes to one parser. It acts only on the
                            // w, j and J words in the line and ignores i, M, D and d.
                            ReadLineStrokingParameters(tmpStr);
                            break;
                    }

                    // Every new line or curve gets the current stroke settings and joins
                    // currentList. It reaches the document now, or later at *U when inside a
                    // compound path.
                    if (tmpEty != null)
                    {
                        SetLineStrokingParameters(tmpEty);

                        currentList.Add(tmpEty);
                        
                        if (pathState != PathState.EN_COMPOUND_PATH_START)
                        {
                            //Add an entity to iEntityList
                            iEtyCreate.AddToList(ref tmpEty);
                        }
                    }
                }
                
            }
            catch(Exception exception)
            {
                // An exception ends this layer early. ReadAIFile's loop then reads the remaining
                // lines and ignores them until the next %AI5_BeginLayer.
                Console.WriteLine("AIReader.ReadLayer() : " + exception.Message);
            }
            
        }

        /// <summary>
        /// Reads the header comments up to %%EndComments. It fills the header extents and units and
        /// returns false, after showing a message box, for files whose version this reader rejects.
        /// </summary>
        private bool ReadComments()
        {
            char[] splitterChar = { ' ' };
            string[] sWords = new string[10];
            LORDERIAHeader hr = iEtyCreate.GetHeader();

            string stmp = ReadLineFromAI();
            // Characters 1 to 3 of the first line are checked. A first line of "%PDF-1.4" gives
            // "PDF" and is rejected. A first line shorter than four characters makes Substring
            // throw.
            string ver = stmp.Substring(1, 3);

            if (ver.ToUpper() == "PDF")
            {
                MessageBox.Show("Conversion Failed: Adobe Illustrator versions above version 8 are currently not supported", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            while (true)
            {
                
                stmp = ReadLineFromAI();
                stmp = stmp.TrimEnd();
                // This is the only way out that returns true. Every other line is matched against
                // the known keys and the loop continues.
                if(stmp == "%%EndComments")
                    return true;

                // Makes sure a space follows the colon so the values split cleanly.
                // "%%BoundingBox:0 0 612 792" has its colon at index 13; the next character is
                // '0', so a space is inserted and the split gives five words.
                int index = stmp.IndexOf(":");
                string firstWord;
                if ( index > 0 )
                {
                    firstWord = stmp.Substring(0, index);

                    if ( stmp.Length > index+1 )
                    {
                        char nextChar = stmp.ToCharArray(index+1, 1)[0];
                        if ( nextChar != ' ' )
                        {
                            // add a space after the ':'
                            stmp = stmp.Insert(index+1, " ");
                        }
                    }
                }
                else
                {
                    // A line with no colon, or with a colon at index 0, is compared whole against
                    // the keys.
                    firstWord = stmp;
                }

                switch(firstWord)
                {
                    case "%%HiResBoundingBox":
                        {
                            hiresolutionBBoxFound = true;

                            // For "%%HiResBoundingBox: 0.5 1 611.5 791" the words are the key and
                            // then four numbers: min X, min Y, max X, max Y.
                            sWords = stmp.Split(splitterChar);
                            // "(atend)" defers the box to the trailer: the extents stay unset
                            if (sWords.Length >= 5)
                            {
                                hr.ExtMin.X = Convert.ToDouble(sWords[1]);
                                hr.ExtMin.Y = Convert.ToDouble(sWords[2]);
                                hr.ExtMax.X = Convert.ToDouble(sWords[3]);
                                hr.ExtMax.Y = Convert.ToDouble(sWords[4]);
                            }
                        }
                        break;

                    case "%%BoundingBox":		// only if hires bounding box is not present
                        {
                            // A hires box seen earlier wins. A hires box that comes after a plain
                            // box overwrites it.
                            if (! hiresolutionBBoxFound)
                            {
                                sWords = stmp.Split(splitterChar);
                                if (sWords.Length >= 5)
                                {
                                    hr.ExtMin.X = Convert.ToDouble(sWords[1]);
                                    hr.ExtMin.Y = Convert.ToDouble(sWords[2]);
                                    hr.ExtMax.X = Convert.ToDouble(sWords[3]);
                                    hr.ExtMax.Y = Convert.ToDouble(sWords[4]);
                                }
                            }
                        }
                        break;

                    case "%%Creator":
                        {
                            // Collects the first run of digits and dots in the line. For
                            // "%%Creator: Adobe Illustrator(R) 8.0" the characters '8', '.', '0'
                            // are gathered, and the space after them is never reached because the
                            // string ends; the result is "8.0".
                            char[] cArray = stmp.ToCharArray();
                            string csStr = "";
                            bool cflag = false;
                            for(int ch = 0; ch < cArray.Length; ch++)
                            {
                                char i = cArray[ch];
                                if((i >= '0' && i <= '9') || i == '.')
                                {
                                    csStr = csStr + (i.ToString());
                                    if(!cflag) cflag = true;
                                }
                                else
                                {
                                    if(cflag)
                                        break;
                                }
                            }

                            if(cflag)
                            {
                                // Versions below 5.0 and exactly 88 are rejected with a message
                                // box. Others, such as 8.0, are echoed to the console. A line with
                                // no digits is accepted without any check.
                                double creatorVer = Convert.ToDouble(csStr);
                                if (creatorVer < 5.0)
                                {
                                    MessageBox.Show("Conversion Failed: Adobe Illustrator version " + csStr + " is currently not supported", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    return false;
                                }
                                if (creatorVer == 88.0)
                                {
                                    MessageBox.Show("Conversion Failed: Adobe Illustrator version 88 is currently not supported", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                else
                                    Console.WriteLine(stmp);
                            }
                        }
                        break;
                    case "%%AI8_CreatorVersion":
                        int wholePos = stmp.LastIndexOf(' ');
                        // The substring starts at the last space, so the printed version keeps one
                        // leading space.
                        string ai8Ver = stmp.Substring(wholePos, stmp.Length-wholePos);
                        Console.WriteLine("creatorVersion: " + ai8Ver);
                        break;
                    case "%AI5_RulerUnits":
                        // The last word picks the units: 0 inches, 1 millimetres, 2 and 3
                        // unitless, 4 centimetres. Any other value leaves the header units
                        // unchanged.
                        wholePos = stmp.LastIndexOf(' ');
                        string units = stmp.Substring(wholePos, stmp.Length-wholePos);
                        units = units.Trim();
                        switch (units)
                        {
                            case "0":
                                hr.Units = EN_UnitType.INCHES;
                                break;
                            case "1":
                                hr.Units = EN_UnitType.MILIMETERS;
                                break;
                            case "2":
                                hr.Units = EN_UnitType.UNITLESS;
                                break;
                            case "3":
                                hr.Units = EN_UnitType.UNITLESS;
                                break;
                            case "4":
                                hr.Units = EN_UnitType.CENTIMETERS; 
                                break;
                        }

                        break;
                }

            }

        }

        /// <summary>
        /// Returns the next line of the stream. It returns null at the end of the stream and an
        /// empty string if ReadLine throws; that error is only logged.
        /// </summary>
        private string ReadLineFromAI()
        {
            string tmpStr = "";
            try
            {
                tmpStr = this.fileStreamReader.ReadLine();
            }
            catch(Exception exception)
            {
                Console.WriteLine("AIReader.ReadLineFromAI() : " + exception.Message);
            }
            return tmpStr;
        }

        /// <summary>
        /// Closes the stream, if one is open, before calling iEtyCreate.ReadComplete.
        /// </summary>
        private void ReadComplete()
        {
            if (this.fileStreamReader != null)
            {
                this.fileStreamReader.Close();
            }
            iEtyCreate.ReadComplete();
        }

        /// <summary>
        /// Creates a line entity from the current point to the first two words and moves the
        /// current point to the end. From (0,0), "10 20 L" gives the line (0,0)-(10,20), and the
        /// current point becomes (10,20).
        /// </summary>
        private void ReadLine(string tmp, ref LORDERIAEntity entity)
        {
            string[] sWords = new string[10];

            //Increment the counter to indicate the total lines read from the file
            nLine++;
            try
            {
                // Any failure, including a number that cannot be parsed, is logged. The entity may
                // already be assigned through the ref parameter by then.
                entity = iEtyCreate.CreateEntity(EN_EntityType.LINE);
                LORDERIALine AIline = (LORDERIALine)entity;
                
                sWords = tmp.Split(' ');

                AIline.StartPoint.X = cx;
                AIline.StartPoint.Y = cy;
                AIline.EndPoint.X = Convert.ToDouble(sWords[0]);
                AIline.EndPoint.Y = Convert.ToDouble(sWords[1]);
                
                cx = AIline.EndPoint.X;
                cy = AIline.EndPoint.Y;
            }
            catch(Exception exception)
            {
                Console.WriteLine("AIReader.ReadEntityLine() : " + exception.Message );
            }
        }

                 
        /// <summary>
        /// Builds a cubic Bézier from the current point and three point pairs. From (0,0), "1 2 3 4
        /// 5 6 c" gives the control points (0,0), (1,2), (3,4), (5,6) and leaves the current point
        /// at (5,6).
        /// </summary>
        private void ReadThirdBezier(string tmp, ref LORDERIAEntity entity)
        {
            string[] sWords = new string[10];
            nBezier++;

            LORDERIAPointEx[] cPoints = new LORDERIAPointEx[4];

            entity = iEtyCreate.CreateEntity(EN_EntityType.DEG3BEZIER);
            sWords = tmp.Split(' ');
            for(int i = 0; i < 4; i++)
                cPoints[i] = new LORDERIAPointEx();

            cPoints[0].X = cx;
            cPoints[0].Y = cy;
            cPoints[1].X = Convert.ToDouble(sWords[0]);
            cPoints[1].Y = Convert.ToDouble(sWords[1]);
            cPoints[2].X = Convert.ToDouble(sWords[2]);
            cPoints[2].Y = Convert.ToDouble(sWords[3]);
            cPoints[3].X = Convert.ToDouble(sWords[4]);
            cPoints[3].Y = Convert.ToDouble(sWords[5]);

            // The entity returned through ref is this new Bézier built from cPoints, not the one
            // CreateEntity returned above.
            entity = new LORDERIADeg3Bezier(cPoints);

            cx = Convert.ToDouble(sWords[4]);
            cy = Convert.ToDouble(sWords[5]);

        }

        
        /// <summary>
        /// Builds a cubic Bézier from the current point and two point pairs by repeating one point.
        /// From (0,0), "4 4 8 0 v" (true) gives (0,0), (0,0), (4,4), (8,0), while "4 4 8 0 y"
        /// (false) gives (0,0), (4,4), (8,0), (8,0).
        /// </summary>
        private void ReadSecondBezier(string tmp, ref LORDERIAEntity entity, bool firstControlAtStart)
        {
            string[] sWords = new string[10];
            nBezier++;

            LORDERIAPointEx[] filter3RdPoint = new LORDERIAPointEx[3];
            LORDERIAPointEx[] cPoints = new LORDERIAPointEx[4];
            
            entity = iEtyCreate.CreateEntity(EN_EntityType.DEG3BEZIER);
            sWords = tmp.Split(' ');
            for(int i = 0; i < 3; i++)
                filter3RdPoint[i] = new LORDERIAPointEx();

            filter3RdPoint[0].X = cx;
            filter3RdPoint[0].Y = cy;
            filter3RdPoint[1].X = Convert.ToDouble(sWords[0]);
            filter3RdPoint[1].Y = Convert.ToDouble(sWords[1]);
            filter3RdPoint[2].X = Convert.ToDouble(sWords[2]);
            filter3RdPoint[2].Y = Convert.ToDouble(sWords[3]);

            // The three points (current point, control, end) give the four control points of the
            // cubic, with the current or the end point repeated.
            LORDERIAPointEx control1 = firstControlAtStart ? filter3RdPoint[0] : filter3RdPoint[1];
            LORDERIAPointEx control2 = firstControlAtStart ? filter3RdPoint[1] : filter3RdPoint[2];
            cPoints[0] = filter3RdPoint[0];
            // The inner control points are new objects. The start and end points are the objects
            // from filter3RdPoint, and the current point keeps only copies of the end coordinates.
            cPoints[1] = new LORDERIAPointEx(control1.X, control1.Y);
            cPoints[2] = new LORDERIAPointEx(control2.X, control2.Y);
            cPoints[3] = filter3RdPoint[2];
        
            entity = new LORDERIADeg3Bezier(cPoints);

            cx = cPoints[3].X;
            cy = cPoints[3].Y;

        }

        /// <summary>
        /// Stores the first four words of a k line as the fill colour, unless the first word
        /// contains '%'. The line must have at least four words.
        /// </summary>
        private void SetFillColor(string sline)
        {
            string[] sWords = new string[5];

            sWords = sline.Split(' ');
            int pos = sWords[0].IndexOf('%');
            //if it is not comment line, break the line into different words
            if(pos < 0)
            {
                fillColor[0] = Convert.ToDouble(sWords[0]);
                fillColor[1] = Convert.ToDouble(sWords[1]);
                fillColor[2] = Convert.ToDouble(sWords[2]);
                fillColor[3] = Convert.ToDouble(sWords[3]);
            }
        }

        /// <summary>
        /// Makes a hatch entity whose boundary holds clones of every entity in the list, so later
        /// changes to the path entities do not reach the hatch.
        /// </summary>
        private LORDERIAHatchEx ImportHatchEx(ArrayList etyList)
        {
            LORDERIAHatchEx tmpEty = (LORDERIAHatchEx)iEtyCreate.CreateEntity(EN_EntityType.HATCHEX);
            for(int i = 0; i < etyList.Count; i++)
                tmpEty.BoundaryLorderiaList.Add(((LORDERIAEntity)etyList[i]).Clone());
            // The hatch takes the first entity's layer. An empty list makes this index throw, and
            // ReadLayer's catch then ends the layer.
            tmpEty.LayerName = ((LORDERIAEntity)etyList[0]).LayerName;
            return tmpEty;
        }

        /// <summary>
        /// Returns a line from the end of the last entity back to the start of the first, or null
        /// if they already meet or the list is empty.
        /// </summary>
        private LORDERIALine ClosePath(ArrayList etyList)
        {
            LORDERIALine closedLine = null;

            if(etyList.Count > 0)
            {
                LORDERIAEntity firstEty = (LORDERIAEntity)etyList[0];
                LORDERIAEntity lastEty = (LORDERIAEntity)etyList[etyList.Count-1];
                double endY = 0, endX = 0, startY = 0, startX = 0;

                // Only lines and Béziers give coordinates; any other entity type leaves the point
                // at (0,0).
                switch(firstEty.EntityType)
                {
                    case EN_EntityType.LINE:
                        startX = ((LORDERIALine)firstEty).StartPoint.X;
                        startY = ((LORDERIALine)firstEty).StartPoint.Y;
                        break;
                    case EN_EntityType.DEG3BEZIER:
                        startX = ((LORDERIADeg3Bezier)firstEty).ControlPoints[0].X;
                        startY = ((LORDERIADeg3Bezier)firstEty).ControlPoints[0].Y;
                        break;
					
                }
                switch(lastEty.EntityType)
                {
                    case EN_EntityType.LINE:
                        endX = ((LORDERIALine)lastEty).EndPoint.X;
                        endY = ((LORDERIALine)lastEty).EndPoint.Y;
                        break;
                    case EN_EntityType.DEG3BEZIER:
                        endX = ((LORDERIADeg3Bezier)lastEty).ControlPoints[3].X;
                        endY = ((LORDERIADeg3Bezier)lastEty).ControlPoints[3].Y;
                        break;
                }

                // The coordinates must match exactly. For a path that starts at (0,0) and ends at
                // (10,0), X differs by -10, so a line is made with start (0,0) and end (10,0), on
                // the last entity's layer.
                if(startX - endX  != 0 || startY - endY!= 0)
                {
                    closedLine = (LORDERIALine)iEtyCreate.CreateEntity(EN_EntityType.LINE);
                    closedLine.StartPoint.X = startX;
                    closedLine.StartPoint.Y = startY;
                    closedLine.EndPoint.X = endX;
                    closedLine.EndPoint.Y = endY;
                    closedLine.LayerName = lastEty.LayerName;
                }
            }
            return closedLine;
        }

        /// <summary>
        /// Gives every collected hatch the pattern list from HatchUtil, or removes them all from
        /// the document when no pattern list comes back. Nothing happens when no fill operator was
        /// read.
        /// </summary>
        private void PrcessFilledAreas()
        {
            ArrayList hatchLines = new ArrayList();
            if(filledList.Count > 0)
            {
                // Width and height come from the header extents set in ReadComments. For the box 0
                // 0 612 792 that is 612 by 792, passed on together with the header units.
                double fileWidth = iDocAccess.GetHeader().ExtMax.X - iDocAccess.GetHeader().ExtMin.X;
                double fileHeight = iDocAccess.GetHeader().ExtMax.Y - iDocAccess.GetHeader().ExtMin.Y;

                hatchLines = LORDERIA.Hatching.HatchUtil.GetHatchEXPatternList(fileWidth, fileHeight, iDocAccess.GetHeader().Units);
            
                if(hatchLines != null) //this means user has selected a hatch pattern and scale
                {
                    foreach(LORDERIAHatchEx hatchEx in filledList)
                        hatchEx.PatternList = hatchLines;
                }
                else
                {
                    foreach(LORDERIAHatchEx hatchEx in filledList)
                    {
                        iEtyCreate.DeleteFromList(hatchEx);
                    }
                }
            }
        }


        /// <summary>
        /// Reads a point-text block up to "TO". Text is gathered from Tk, Tx and TX lines. Whenever
        /// a line break is seen, one text entity and a matching style are emitted, positioned from
        /// the running offsets and the Tp matrix.
        /// </summary>
        private void ReadPointText_2(string layerName)
        {
            FONT_PROPERTIES matchedFont = new FONT_PROPERTIES();
            string[] sWords = new string[10];
            try
            {
                bool b_updateHeight = false;
                bool newLineAttrRead = false;
                bool b_addNewLine = false;

                double angRad = 0;

                double curX = 0;
                double newX = 0;
                string fstrText = "";

                double curY = 0;
                double newY = 0;
                string stmp = "";
                double newXAdjustmentFactor = 0;

                bool lastRotationAngleNegative = false;

                while(true)
                {	
                    string tmpStr = ReadLineFromAI();
                    tmpStr = tmpStr.TrimEnd();   
                    if(tmpStr == "TO")
                        break;                
                    int fLength = tmpStr.Length;
                    int fPos = tmpStr.LastIndexOf(' ');
                    fPos += 1;
                    int subLength = fLength - fPos;
                    string command = tmpStr.Substring(fPos, subLength);
                    switch(command)
                    {
                        case "Td":
                            sWords = tmpStr.Split(' ');
                            // Td offsets add up across the block rather than replacing the
                            // previous offset.
                            curX += Convert.ToDouble(sWords[0]);
                            curY += Convert.ToDouble(sWords[1]);
			    
                            break;
	    
                        case "Tp":
                            sWords = tmpStr.Split(' ');

                            // The words are read by position: words 0 and 1 give the angle, word 3
                            // is tested against word 0, and words 4 and 5 are the origin. For "1 0
                            // 0 -1 50 60 Tp", c is 1 and word 3 is -1, so the text counts as
                            // flipped and angRad becomes 0 + π.
                            double c = Convert.ToDouble(sWords[0]);
                            double s = Convert.ToDouble(sWords[1]);
                            double f_newLineNegAngle = Convert.ToDouble(sWords[3]);
                            newX = Convert.ToDouble(sWords[4]);
                            newY = Convert.ToDouble(sWords[5]);
                            // The angle in radians, before the 57 factor used later.
                            angRad = Math.Atan2(s,c);
                            //since angRad goes between -PI/2 and PI/2
                            //we need to triger segment handling
                            if(c != 0 && f_newLineNegAngle == -1.0 * (float)c)
                            {
                                lastRotationAngleNegative = true;
                                angRad = Math.PI + angRad;  
                            }
                            else
                            {
                                lastRotationAngleNegative = false;
                            }
                            break;

	
                        case "Tf":
                            sWords = tmpStr.Split(' ');
                            // Drops the first two characters of the font word, so "/_Helvetica"
                            // becomes "Helvetica" before the lookup.
                            sWords[0] = sWords[0].Remove(0,2);
                            if(stmp != "")	//this means that it is not a first line.. a new line has been added previously
                            {
                                newLineAttrRead = true;
                                newX += newXAdjustmentFactor;
                                newXAdjustmentFactor = 0;
				    
                                csName = SearchForPs(sWords[0], ref matchedFont);
                                fstrText = matchedFont.csName;
                                fname = TTFUtil.GetFileFromAnyFace(sWords[0], ref matchedFont);
                            
                                fheight = TTFUtil.AItoDXFScaler(matchedFont.csName) * Convert.ToDouble(sWords[1]);

                                //adjust newX by the factor before creating the new line
                                TTFText fText_LooseBBox = new TTFText(fstrText, FontStyle.Regular, stmp, fheight);
                                LORDERIA.TTF.TTFDataStructures.Boundary looseBounds = fText_LooseBBox.GetLooseBoundingBox();


                                if(lastRotationAngleNegative)
                                    newY = newY - looseBounds.xmax;
                                else
                                    newY = newY + looseBounds.xmax * 1;
                            }
                            else
                            {
                                // csName gets the matched file name, or the PostScript name plus
                                // ".font_". fname comes from TTFUtil.GetFileFromAnyFace, and the
                                // height is the point size times the font's scaler.
                                csName = SearchForPs(sWords[0], ref matchedFont);
                                fname = TTFUtil.GetFileFromAnyFace(sWords[0], ref matchedFont);
                                fheight = TTFUtil.AItoDXFScaler(matchedFont.csName) * Convert.ToDouble(sWords[1]);
                            }
                            break;

                        case "Gy":
                            sWords = tmpStr.Split(' ');
                            sWords[0] = sWords[0].Remove(0,2);
                            string family = sWords[0];
                            // Looks up the italic face of the named family through TTFUtil; the
                            // result is not stored.
                            TTFUtil.GetTTFFile(sWords[0], FontStyle.Italic);
                            break;

                        case "Tk":
                            // A Tk line that also carries Tx or TX is ignored here.
                            if(tmpStr.IndexOf("Tx") < 0 && tmpStr.IndexOf("TX") < 0) //i.e, if the string contains neither "Tx" nor "TX"
                            {
                                // The text sits between the first character and the last ')'. For
                                // "(Hi) 0 Tk" the last ')' is at 3, so Substring(1, 2) gives "Hi".
                                fLength = tmpStr.LastIndexOf(")");
                                sWords[0] = tmpStr.Substring(1, fLength-1);
                                if(sWords[0] == "\\r")
                                {
                                    // A lone "\r" starts a new line. Flipped text moves the X
                                    // offset by curX; other text moves Y by curY and resets X.
                                    b_addNewLine = true;
                                    if(lastRotationAngleNegative)
                                    {
                                        newX += curX;
                                        curX = 0;
                                    }
                                    else
                                    {
                                        newY += curY;
                                        curY = 0;
                                        newX = 0;
                                    }
                                }
                                else
                                {
                                    // Strips each backslash after the first character, and a
                                    // backslash followed by 'r' also starts a new line. "ab\rcd"
                                    // loses '\' at index 2, then the 'r' now at index 2, giving
                                    // "abcd" with a line break pending. A backslash at index 0 is
                                    // kept.
                                    fLength = sWords[0].IndexOf("\\");	//this contains '\' and '\r's hence need to get rid of them
                                    while(fLength > 0)
                                    {
                                        sWords[0] = sWords[0].Remove(fLength, 1);
                                        if(sWords[0].ToCharArray(fLength,1)[0] == 'r')
                                        {
                                            b_addNewLine = true;
                                            if(lastRotationAngleNegative)
                                            {
                                                newX += curX;
                                                curX = 0;
                                            }
                                            else
                                            {
                                                newY += curY;
                                                curY = 0;
                                                newX = 0;
                                            }

                                            sWords[0] = sWords[0].Remove(fLength, 1);
                                        }
                                        fLength = sWords[0].IndexOf("\\");
                                    }
				    
                                    fstrText += sWords[0];
                                }
                            }
                            break;

                        case "Tx":
                            // Appends the text of a Tx line after removing every backslash except
                            // one at index 0.
                            fLength = tmpStr.LastIndexOf(")");
                            sWords[0] = tmpStr.Substring(1, fLength-1);
				
                            fLength = sWords[0].IndexOf("\\");
                            while(fLength > 0)
                            {
                                sWords[0] = sWords[0].Remove(fLength, 1);
                                fLength = sWords[0].IndexOf("\\");
                            }
                            fstrText += sWords[0];

                            break;
                        case "TX":
                            fLength = tmpStr.LastIndexOf(")");
                            sWords[0] = tmpStr.Substring(1, fLength-1);
                            // Only a TX line that is exactly "\r" starts a new line. Any other TX
                            // text is not added.
                            if(sWords[0] == "\\r")
                            {
                                if(lastRotationAngleNegative)
                                {
                                    newX += curX;
                                    curX = 0;
                                }
                                else
                                {
                                    newY += curY;
                                    curY = 0;
                                    newX = 0;
                                }
                                b_addNewLine = true;
                            }
                            break;
                        case "Tv":
                            // A first word of "0" clears the flipped flag and any other value sets
                            // it.
                            sWords = tmpStr.Split(' ');
                            if(sWords[0] == "0")
                                lastRotationAngleNegative = false;
                            else
                                lastRotationAngleNegative = true;
                            break;
			    
                        case "Tz":
                            sWords = tmpStr.Split(' ');
                            double vertScale = Convert.ToDouble(sWords[0]);
                            if(vertScale != 100)
                                vertScale = vertScale/100.0;
                            else
                                vertScale = 1.0;
                            break;

                        case "Tr":
                            sWords = tmpStr.Split(' ');
                            // The mode is the second-to-last word, so "0 Tr" splits into "0" and
                            // "Tr" and gives mode 0.
                            int tmpTextStateForPS = Convert.ToInt32(sWords[sWords.Length-2]);
                            // Modes 8 and above are not values of TextState, so they map to
                            // UnhandledByLORDERIA instead of an undefined enum value.
                            if(tmpTextStateForPS < 8)			//8 is the max enum value for TextState
                                textState = (TextState)tmpTextStateForPS;
                            else
                                textState = TextState.UnhandledByLORDERIA;
                            break;

                    }


                    // Emits the gathered text as one entity. It runs after every line of the block
                    // for which a line break was set.
                    if(b_addNewLine)
                    {
                        b_addNewLine = false;
                        LORDERIAEntity fEty = iEtyCreate.CreateEntity(EN_EntityType.TEXT);
                        LORDERIAStyle fStyle = (LORDERIAStyle)iEtyCreate.CreateEntity(EN_OtherObjectType.STYLE);
                        LORDERIAText fText = (LORDERIAText)fEty;
                        // Style names run ATXT0, ATXT1 and so on, with the counter shared with
                        // area text. The text and its style use the same name.
                        fText.TextStyle = "ATXT" + Convert.ToString(this.nTextBlock++);

                        if(lastRotationAngleNegative)
                            fText.UsePascalTextConvention = true;
                        else
                            fText.UsePascalTextConvention = false;
			    
                        fText.XWidthFac = xWidthFact;
                        fStyle.StyleName = fText.TextStyle;
                        // The axes are crossed: the alignment point's X comes from the Y offsets
                        // (newY + curY) and its Y from newX.
                        fText.FirstAllignPt.X = newY + curY;
                        fText.FirstAllignPt.Y = newX;
                        fStyle.PrimaryFontName = fname;
                        fText.TextHeight = fheight;
                        // Both of these escapes become an apostrophe before the general octal
                        // decoding runs.
                        fstrText = fstrText.Replace("\\221", "'");
                        fstrText = fstrText.Replace("\\222", "'");

                        // Text up to the first backslash is kept as it is. Each later segment
                        // between backslashes is decoded on its own.
                        fLength = fstrText.IndexOf("\\");
                        if (fLength != -1)
                        {
                            string result = fstrText.Substring(0, fLength);
                            string remainingString = fstrText.Substring(fLength + 1);
                            // loop for the number of '\' chars so that we can replace all octal
                            // chars with their decimal equivalent
                            while (remainingString.Length != 0)
                            {
                                fLength = remainingString.IndexOf("\\");
                                string octalChars;
                                if (fLength != -1)
                                {
                                    octalChars = remainingString.Substring(0, fLength);
                                }
                                else
                                {
                                    octalChars = remainingString;
                                }

                                try
                                {
                                    // Only the leading octal digits form the code; the characters
                                    // after them are plain text.
                                    int digitCount = 0;
                                    // At most three leading octal digits form the code. For
                                    // "A\101B", the segment "101B" gives the code "101" and the
                                    // plain text "B"; 101 is decoded to 65, which is the character
                                    // 'A', so the result is "AAB".
                                    while (digitCount < octalChars.Length && digitCount < 3 && octalChars[digitCount] >= '0' && octalChars[digitCount] <= '7')
                                        digitCount++;
                                    string plainText = octalChars.Substring(digitCount);
                                    octalChars = octalChars.Substring(0, digitCount);
                                    // 3 octal chars is a valid code
                                    if (octalChars.Length == 3)
                                    {
                                        // 203 is the delineator for total no. of segments
                                        if (octalChars == "203")
                                        {
                                        }
                                        else
                                        {
                                            int tokenValue = ConvertOctToDecimal(octalChars);
                                            result = result + (char) tokenValue;
                                        }
                                    }
                                    // Plain text follows the code character. A segment with fewer
                                    // than three octal digits loses those digits but keeps its
                                    // text, so "\12x" adds only "x".
                                    result = result + plainText;
                                    if (fLength == -1)
                                    {
                                        remainingString = string.Empty;
                                    }
                                    else
                                    {
                                        remainingString = remainingString.Substring(fLength + 1);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // re-assign the final mapped string
                            fstrText = result;
                        }

                        fText.TextString = fstrText;
                        fEty.LayerName = layerName;
                        // The radian angle is scaled by 57, so π becomes about 179.07.
                        fText.RotAngle = (57*angRad);
                        iEtyCreate.AddToList(ref fEty);
                        iEtyCreate.AddToList(ref fStyle);
                        // The entity is disabled after it is added; since it is the same object,
                        // the document entry is disabled too.
                        if(textState == TextState.Invisible || textState == TextState.MaskedOnly)
                            fText.Enable = false;
                        fEty = null;
                        fStyle = null;

                        if(newLineAttrRead)
                        {
                            csName = stmp;
                            stmp = "";
                            newLineAttrRead = false;
                        }
                        if(b_updateHeight)
                        {
                            fheight = newY;
                            newY = 0;
                            b_updateHeight = false;
                        }

                        // The next line starts with curX taken from newY, and the gathered text is
                        // cleared.
                        curX = newY;
                        fstrText = "";
                    }

                }//End of While

            }
            catch(Exception exception)
            {
                // An exception ends the block early. Its remaining lines up to "TO" then go
                // through ReadLayer's switch.
                Console.WriteLine("AIReader.ReadLayer() : " + exception.Message);
            }
        }

        /// <summary>
        /// Reads exactly three octal digits, the last one first. For "101": 1×8⁰ + 0×8¹ + 1×8² =
        /// 65. The exponent uses the string length, so it gives correct results only for
        /// three-character input.
        /// </summary>
        private int ConvertOctToDecimal(string octValue)
        {
            int retVal = 0;
            for (int i = 2; i >= 0; i--)
            {
                int temp = Convert.ToInt32(octValue[i].ToString());
                int temp1 = (int) (Math.Pow(8, (octValue.Length - (i + 1))));
                retVal = retVal + (temp * temp1);
            }

            return retVal;
        }

        /// <summary>
        /// Reads a path-text block up to "TO". Each Tk line that also carries Tx becomes one text
        /// entity placed at the origin of the last Tm matrix, using the font and width factor in
        /// effect at that moment.
        /// </summary>
        private void ReadPathText(string layerName)
        {
            FONT_PROPERTIES matchedFont = new FONT_PROPERTIES();
            string[] sWords = new string[10];
            try
            {
                double curX = 0;
                bool lastAngleNeg = false;

                double curY = 0;
                double angRad = 0;

                while(true)
                {	
                    string tmpStr = ReadLineFromAI();
                    tmpStr = tmpStr.TrimEnd();   
                    if(tmpStr == "TO")
                        break;                
                    int fLength = tmpStr.Length;
                    int fPos = tmpStr.LastIndexOf(' ');
                    fPos += 1;
                    int subLength = fLength - fPos;
                    string inStr = tmpStr.Substring(fPos, subLength);
                    switch(inStr)
                    {
                        case "Tm":
                            sWords = tmpStr.Split(' ');
                            // Words 4 and 5 are the origin, and words 0 and 1 give the angle in
                            // degrees scaled by 57. "0 1 -1 0 10 20 Tm" places the text at (10,20)
                            // with angRad 57 × π/2, about 89.5.
                            curX = Convert.ToDouble(sWords[4]);
                            curY = Convert.ToDouble(sWords[5]);

                            double b = Convert.ToDouble(sWords[1]);
                            double a = Convert.ToDouble(sWords[0]);
                            angRad = 57*(Math.Atan2(b, a));

                            double c = Convert.ToDouble(sWords[3]);
                            double d = Convert.ToDouble(sWords[2]);

                            // Here c holds word 3 and d holds word 2. The text is flipped, adding
                            // 180, when word 0 equals minus word 3, or when word 1 equals word 2
                            // and is not zero. "1 0 0 -1 ..." matches the first test and gives 0 +
                            // 180.
                            if(a != 0 && a == -c)
                            {
                                lastAngleNeg = true; 
                                angRad += 180;
                            }
                            else if(b != 0 && b == d)
                            {
                                lastAngleNeg = true; 
                                angRad += 180;
                            }
                            break;

                        case "Tk":
                            if(tmpStr.IndexOf("Tx") >= 0)
                            {
                                fLength = tmpStr.LastIndexOf(")");
                                sWords[0] = tmpStr.Substring(1, fLength-1);
                                fLength = sWords[0].IndexOf("\\");
                                // Every backslash is removed, including one at index 0, and "\r"
                                // just becomes "r"; path text makes no line breaks.
                                while(fLength >= 0)
                                {
                                    sWords[0] = sWords[0].Remove(fLength, 1);
                                    fLength = sWords[0].IndexOf("\\");
                                }

                                LORDERIAEntity fEty = iEtyCreate.CreateEntity(EN_EntityType.TEXT);
                                fEty.LayerName = layerName;
                                LORDERIAStyle fStyle = (LORDERIAStyle)iEtyCreate.CreateEntity(EN_OtherObjectType.STYLE);
                                LORDERIAText fText = (LORDERIAText)fEty;
                                // Path-text styles are named THTXT_0, THTXT_1 and so on,
                                // separately from the ATXT names.
                                fStyle.StyleName = "THTXT_" + Convert.ToString(this.nPathTextBlock++);
                                fText.TextStyle = fStyle.StyleName;
                                fText.FirstAllignPt.X = curX;
                                fText.FirstAllignPt.Y = curY;
                                fText.XWidthFac = xWidthFact;

                                fStyle.PrimaryFontName = fname;
                                // Once a Tm has flipped the text, the flag stays set for the rest
                                // of the block.
                                if(lastAngleNeg)
                                    fStyle.Flag = 8;

                                fText.TextHeight = fheight;
                                fText.TextString = sWords[0];
                                fText.RotAngle = angRad;


                                fEty.LayerName = layerName;
                                
                                iEtyCreate.AddToList(ref fEty);
                                iEtyCreate.AddToList(ref fStyle);
                                fStyle = null;
                            }
                            break;

                        case "Tf":
                            sWords = tmpStr.Split(' ');
                            sWords[0] = sWords[0].Remove(0,2);
                            // fname is set straight from SearchForPs: the matched file name, or
                            // the PostScript name plus ".font_".
                            fname = SearchForPs(sWords[0], ref matchedFont);
                            fheight = TTFUtil.AItoDXFScaler(matchedFont.csName) * Convert.ToDouble(sWords[1]);
                            break;

                        case "Tz":
                            sWords = tmpStr.Split(' ');
                            // Converts a percentage to a factor: 80 gives 0.8 and 100 gives 1.0.
                            // The value stays in the field and is used by later path text and
                            // point text too.
                            xWidthFact = Convert.ToDouble(sWords[0]);
                            if(xWidthFact != 100)
                                xWidthFact = (xWidthFact/100.0);
                            else
                                xWidthFact = 1.0;
                            break;
                    }

                }

            }
            catch(Exception exception)
            {
                Console.WriteLine("AIReader.ReadLayer() : " + exception.Message);
            }

        }

        /// <summary>
        /// Reads an area-text block up to "TO". Lines are gathered from Tk, Tx and TX, and line
        /// breaks come from Td, "\r" or a font change. Each finished line becomes a text entity
        /// whose position is mapped through the Tp matrix when the text is rotated.
        /// </summary>
        private void ReadAreaText_2(string layerName)
        {
            FONT_PROPERTIES matchedFont = new FONT_PROPERTIES();
            string[] sWords = new string[10];

            bool updateCurPoint = false;
            bool b_updateHeight = false;
            bool newLineAttrRead = false;
            bool b_addNewLine = false;
            bool lastAngleNeg = false;

            try
            {
                double curX =0, newX = 0;
                string fstrText = "";
                double curY = 0, newY = 0;
                string stmp = "";
                double newXAdjustmentFactor = 0;
                double angRad = 0;

                while(true)
                {	
                    string tmpStr = ReadLineFromAI();
                    tmpStr = tmpStr.TrimEnd();   
                    if(tmpStr == "TO")
                        break;                
                    int fLength = tmpStr.Length;
                    int fPos = tmpStr.LastIndexOf(' ');
                    fPos += 1;
                    int subLength = fLength - fPos;
                    string command = tmpStr.Substring(fPos, subLength);
                    switch(command)
                    {
                        case "Td":
                            sWords = tmpStr.Split(' ');
                            // A Td after real text ends the current line. newX takes word 0 and
                            // the earlier newY is added to curY. Before any text, word 0 only sets
                            // curX, and a lone space is dropped.
                            if(fstrText != ""  && fstrText != " ")
                            {
                                b_addNewLine = true;
                                b_updateHeight = true;
                                newX = Convert.ToDouble(sWords[0]);
                                curY += newY ;
                            }
                            else
                            {
                                if (fstrText == " ")
                                {
                                    fstrText = "";
                                }
                                curX = Convert.ToDouble(sWords[0]);
                                newX = 0;
                            }

                            // Word 1 always becomes the pending vertical step, and it is applied
                            // when the next line is emitted or the next break is taken.
                            newY = Convert.ToDouble(sWords[1]);
                            break;
	    
                        case "Tp":
                            sWords = tmpStr.Split(' ');
                            // Offsets restart at zero, and all six words are stored in textMatrix
                            // for use when the lines are emitted.
                            curY = curX = 0;
                            textMatrix.Tx = Convert.ToDouble(sWords[4]);
                            textMatrix.Ty = Convert.ToDouble(sWords[5]);
                            double s = textMatrix.b = Convert.ToDouble(sWords[1]);
                            double c = textMatrix.a = Convert.ToDouble(sWords[0]);
                            textMatrix.c = Convert.ToDouble(sWords[2]);
                            textMatrix.d = Convert.ToDouble(sWords[3]);

                            // The angle is in degrees scaled by 57. "0 1 -1 0 5 5 Tp" gives 57 ×
                            // π/2, about 89.5.
                            angRad = 57*(Math.Atan2(s,c));

                            if (angRad != 0)
                            {
                                // Rotated text keeps its offsets relative to the origin and maps
                                // them through the matrix later. Unrotated text uses the matrix
                                // translation directly as its start.
                                updateCurPoint = true;
                                LORDERIAPointEx originalStart = new LORDERIAPointEx(curX, curY);
                            }
                            else
                            {
                                curX = textMatrix.Tx;
                                curY = textMatrix.Ty;
                                updateCurPoint = false;
                            }

                            break;
                        case "Tf":
                            sWords = tmpStr.Split(' ');
                            sWords[0] = sWords[0].Remove(0,2);
                            // A font change after gathered text ends the line. The loose bounding
                            // box of that text, measured in the new font and height, moves newX to
                            // the right by its width.
                            if(fstrText != "")	//this means that it is not a first line.. a new line has been added previously
                            {
                                newLineAttrRead = true;
                                curY += newY;
                                newY = 0;
                                stmp = SearchForPs(sWords[0], ref matchedFont);
                                fname = TTFUtil.GetFileFromAnyFace(sWords[0], ref matchedFont);
                                fheight = TTFUtil.AItoDXFScaler(matchedFont.csName) * Convert.ToDouble(sWords[1]);

                                //adjust newX by the factor before creating the new line
                                TTFText fText_LooseBBox = new TTFText(matchedFont.csName, FontStyle.Regular, fstrText, fheight);

                                // The measured width of the gathered text shifts the next line's start
                                // horizontally.
                                newX += fText_LooseBBox.GetLooseBoundingBox().xmax;
                            }
                            else
                            {
                                // Before any text, the font is only looked up. fname takes
                                // SearchForPs's result and the height is scaled by the point size.
                                fname = SearchForPs(sWords[0], ref matchedFont);
                                fheight = TTFUtil.AItoDXFScaler(matchedFont.csName) * Convert.ToDouble(sWords[1]);
                            }
                            break;
                        case "Tk":
                            if(tmpStr.IndexOf("Tx") <0 && tmpStr.IndexOf("TX") < 0) //if it does not have Tx ... 'Tx' and 'TX' are removed if there
                            {
                                fLength = tmpStr.LastIndexOf(")");
                                sWords[0] = tmpStr.Substring(1, fLength-1);
                                // A lone "\r" ends the line only when text has been gathered, so
                                // empty lines produce no entity.
                                if(sWords[0] == "\\r")
                                {
                                    if(fstrText != "")
                                    {
                                        b_addNewLine = true;
                                        curY += newY;
                                        newY = 0;
                                    }
                                }
                                else
                                {
                                    fLength = sWords[0].IndexOf("\\");
                                    // A backslash followed by 'r' ends the line and removes both
                                    // characters. The rest of the word is still appended to the
                                    // same pending text.
                                    while(fLength > 0)
                                    {
                                        sWords[0] = sWords[0].Remove(fLength, 1);
                                        if(sWords[0].ToCharArray(fLength, 1)[0] == 'r')
                                        {
                                            b_addNewLine = true;
                                            curY += newY;
                                            newY = 0;
                                            curX = 0;
                                            sWords[0] = sWords[0].Remove(fLength, 1);
					    
                                        }
                                        fLength = sWords[0].IndexOf("\\");
                                    }
				    
                                    fstrText += sWords[0];
                                }
                            }
                            break;

                        case "Tx":
                            fLength = tmpStr.LastIndexOf(")");
                            sWords[0] = tmpStr.Substring(1, fLength-1);
			    
                            fLength = sWords[0].IndexOf("\\");
                            while(fLength > 0)
                            {
                                sWords[0] = sWords[0].Remove(fLength, 1);
                                fLength = sWords[0].IndexOf("\\");
                            }
			    
                            fstrText += sWords[0];
                          
                            break;
                        case "TX":
                            // Any "\r" after the start of a TX line ends the line and resets curX.
                            fLength = tmpStr.IndexOf("\\r");
                            if(fLength > 0)
                            {
                                curY += newY;
                                newY = 0;
                                b_addNewLine = true;
                                b_updateHeight = true;
                                curX = 0;
                            }
                            break;
                        case "Tv":
                            sWords = tmpStr.Split(' ');
                            // Only a first word of exactly "1" marks the text as flipped, which
                            // later sets style flag 8.
                            lastAngleNeg = sWords[0] == "1";
                            break;
                    }

                    if(b_addNewLine)
                    {
                        b_addNewLine = false;
                        LORDERIAEntity fEty = iEtyCreate.CreateEntity(EN_EntityType.TEXT);
                        LORDERIAStyle fStyle = (LORDERIAStyle)iEtyCreate.CreateEntity(EN_OtherObjectType.STYLE);
                        LORDERIAText fText = (LORDERIAText)fEty;
                        if(lastAngleNeg)
                            fStyle.Flag = 8;
                        fStyle.StyleName = "ATXT" + Convert.ToString(this.nTextBlock++);

                        // The pending vertical step is added to curX before the alignment point is
                        // taken from curX and curY.
                        curX += newY;
                        double pointX = curX;
                        double pointY = curY;
                        if (updateCurPoint)
                        {
                            // When Tp gave a non-zero angle, the point goes through
                            // TextTransform.ApplyTransform with the stored matrix before it is
                            // used.
                            TextTransform.ApplyTransform(textMatrix, ref pointX, ref pointY);
                        }
                        fText.FirstAllignPt.X = pointX;
                        fText.FirstAllignPt.Y = pointY;
                        fStyle.PrimaryFontName = fname;

                        fText.TextHeight = fheight;
                        fText.TextString = fstrText;
                        fEty.LayerName = layerName;
                        fText.RotAngle = angRad;  //angle is already in degrees
                        iEtyCreate.AddToList(ref fEty);
                        iEtyCreate.AddToList(ref fStyle);
                        fEty = null;
                        fStyle = null;

                        if(newLineAttrRead)
                        {
                            csName = stmp;
                            stmp = "";

                            newLineAttrRead = false;
                        }
                        if(b_updateHeight)
                        {
                            newX = 0;
                            b_updateHeight = false;
                        }
                        // After a line is emitted, curY takes any leftover newY, and the offsets
                        // are reset for the next line.
                        curY += newY;
			    
                        curY += newXAdjustmentFactor;

                        // Flipped text resets only curX and keeps newX and newY; other text resets
                        // all three.
                        if(lastAngleNeg)
                        {
                            curX = 0;
                        }
                        else
                        {
                            newY = 0;
                            newX = 0;
                            curX = 0;
                        }
			    
                        fstrText = "";
                    }

                }//End of While

            }
            catch(Exception exception)
            {
                Console.WriteLine("AIReader.ReadLayer() : " + exception.Message);
            }
        }

        /// <summary>
        /// Add-on for area text: the transformation matrix is written first and
        /// applies to all lines of the text, so the starting point has to be
        /// rotated back by the angle around the rotation center.
        /// </summary>
        private void adjustRotateAreaTextStartingPoint(LORDERIAPointEx rotationCenter, double angle, ref double x, ref double y)
        {
            // The point is split into a vertical distance from the centre (vY) and a horizontal
            // one (vX). For centre (0,0), point (1,0) and angle 90: vY = 0, vX = 1, X_rot ≈ 0 and
            // Y_rot = -1, so the point becomes about (0,-1).
            double vY = rotationCenter.Y - y;
            double vX = x - rotationCenter.X;
            
            // The angle is taken in degrees and converted to radians here.
            angle = angle*Math.PI/180;
            double X_rot = vY * Math.Sin(angle);
            double Y_rot = -vY * (1-Math.Cos(angle));
            
            X_rot = X_rot + vX * Math.Cos(angle);
            Y_rot = Y_rot - vX * Math.Sin(angle);

            x = rotationCenter.X + X_rot;
            y = y + Y_rot;
        }

        /// <summary>
        /// Takes the text between the first character and the last ')'. "(Layer 1) Ln" has its ')'
        /// at 8, so Substring(1, 7) gives "Layer 1".
        /// </summary>
        private void ReadLayerName(string tmp, ref LORDERIALayer lyr)
        {
            int fstringStartPos=1, fstringEndPos=0;
            string s;


            //Search for the last ')' in the string
            fstringEndPos = tmp.LastIndexOf(')');
            //Since the entire string is surrounded by '(' and ')', the text in between gives the layer name
            s = tmp.Substring(fstringStartPos, fstringEndPos -1);
            lyr.Name = s;
        }

        /// <summary>
        /// The trimmed line needs at least three words; word 0 sets Enabled and word 2 sets Frozen.
        /// </summary>
        private void GetLayerAttr(string tmp, ref LORDERIALayer lyr)
        {
            tmp = tmp.Trim();
            string[] strTemp = new string[10];
            strTemp = tmp.Split(' ');
            int iTemp;

            // Word 0 is the visible flag (1 means Enabled) and word 2 the editable flag (0 means
            // Frozen).
            iTemp = Convert.ToInt32(strTemp[0]);
            if(iTemp == 1)
                lyr.Enabled = true;
            else
                lyr.Enabled = false;

            iTemp = Convert.ToInt32(strTemp[2]);
            if (iTemp == 0)
                lyr.Frozen = true;
            else
                lyr.Frozen = false;
        }

        /// <summary>
        /// Looks through every word of the line for the operators j, J and w and reads each one's
        /// value from the word before it.
        /// </summary>
        private void ReadLineStrokingParameters(string line)
        {
            string[] strTemp = new string[15];
            strTemp = line.Split(' ');

            // Several settings can share one line. "1 j 0 J 2.5 w" gives a ROUND join, a BUTT cap
            // and a thickness of 2.5. Values outside 0 to 2 leave the join or cap unchanged.
            for(int j = 0; j < strTemp.Length; j++)
            {
                switch(strTemp[j])
                {
                    case "j":
                    {
                        if(j > 0)
                        {
                            switch(strTemp[j-1])
                            {
                                case "0":
                                    lineJoinType = EN_LineBendType.MITER;
                                    break;
                                case "1":
                                    lineJoinType = EN_LineBendType.ROUND;
                                    break;
                                case "2":
                                    lineJoinType = EN_LineBendType.BEVEL;
                                    break;
                            }
                        }
                    }
                        break;

                    case "J":
                    { 
                        if(j > 0)
                        {
                            switch(strTemp[j-1])
                            {
                            case "0":
                                lineCapType = EN_LineEndType.BUTT;
                                break;
                            case "1":
                                lineCapType = EN_LineEndType.ROUND;
                                break;
                            case "2":
                                lineCapType = EN_LineEndType.PROJECTING;
                                break;
                            }
                        }
                    }
                        break;
                        	
                    case "w":
                    {
                        if(j > 0)
                        {
                            // A value word containing '%' is ignored, so the thickness keeps its
                            // last value.
                            int pos = strTemp[j-1].IndexOf('%');

                            //if it is not comment line, break the line into different words
                            if(pos < 0)
                            {
                                lineThickness = Convert.ToDouble(strTemp[j-1]);
                            }
                        }
                    }
                        break;

                }
            }
        }

        /// <summary>
        /// Copies the reader's current cap, join and thickness onto the entity; ReadLayer calls it
        /// for every line or curve it creates.
        /// </summary>
        private void SetLineStrokingParameters(LORDERIAEntity entity)
        {
            //join type is same as denoted by illustrator
            entity.SetLineCapType( this.lineCapType );
            entity.SetLineJoinType( this.lineJoinType );
            entity.Thickness = this.lineThickness;
        }

        /// <summary>
        /// Searches for postscript name in the data vector
        /// </summary>
        /// Some AI files only contain the postscript name of the font.
        /// In such case we need an efficient search of the directory to find the 
        /// exact font file name.
        /// For this purpose, we will have a list that will contain all the 
        /// postscript names of the currently installed fonts in the system.
        private string SearchForPs(string psNameToSearch, ref FONT_PROPERTIES matchedFont)
        {
            // The default result when no installed font matches is the PostScript name plus
            // ".font_", for example "Helvetica.font_".
            string fontFileName = psNameToSearch + ".font_";

            // read font directory only once
            if (fontDirScanned == false)
            {
                fontDirScanned = true;

                // scan system font directory
                string systemFontDir = Environment.GetEnvironmentVariable("windir") + "\\Fonts";
                string [] files = Directory.GetFiles( systemFontDir, "*.ttf");
                FONT_PROPERTIES fontProp;

                // for all true type fonts..
                foreach (string path in files)
                {
                    fontProp = new FONT_PROPERTIES();
                    GetFontProp( path, ref fontProp );
                    nameList.Add( fontProp );
                }

                // add MS 'type1-like' format
                files = Directory.GetFiles( systemFontDir, "*.pfm" );

                FONT_PROPERTIES pmfProp;
                foreach (string path in files)
                {
                    pmfProp = new FONT_PROPERTIES();
                    Get_PFM_FontProp(path, ref pmfProp);
                    nameList.Add(pmfProp);
                }
            }



            // The PostScript names must match exactly, case included, and the first match wins.
            // Without a match, matchedFont is left unchanged.
            foreach ( FONT_PROPERTIES fp in nameList )
            {
                if (fp.psName == psNameToSearch)
                {
                    matchedFont.psName = fp.psName;
                    matchedFont.csName = fp.csName;
                    matchedFont.fileName = fp.fileName;
                    fontFileName = fp.fileName;
                    break;
                }
            }
            return fontFileName;
        }

        /// <summary>
        /// Reads a TrueType file's name table and stores the file name, the family name (name ID 1)
        /// and the PostScript name (name ID 6) in lpFontProps. The values are read big-endian
        /// through MakeShort and MakeLong.
        /// </summary>
        private bool GetFontProp(string fileName, ref FONT_PROPERTIES lpFontProps)
        {
            // An exception while reading leaves the stream open.
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            bool result = false;
            
            TTF_OFFSET_TABLE ttOffsetTable = new TTF_OFFSET_TABLE();

            byte[] tmpChArray = new byte[100];
            char[] charArray = new char[100];

            // strip off the file name
            int slashPos = fileName.LastIndexOf( "\\" );
            int len = fileName.Length;
            string fn = fileName.Substring( slashPos+1, len-slashPos-1 );
            lpFontProps.fileName = fn;

            //Read Header of the TTf file
            //The values are stored big endian, most significant byte first.
            
            //12 bytes == header size
            fs.Read(tmpChArray, 0, 12);

            ttOffsetTable.uMajorVersion = this.MakeShort(tmpChArray[0],tmpChArray[1]);
            ttOffsetTable.uMinorVersion = this.MakeShort(tmpChArray[2],tmpChArray[3]);

            ttOffsetTable.uNumOfTables = this.MakeShort(tmpChArray[4], tmpChArray[5]);

            //Verify the TTF Header. If the version number is not 1.0 we are dealing with a wrongly formatted file
            if(ttOffsetTable.uMajorVersion != 1 || ttOffsetTable.uMinorVersion != 0)
            {
                fs.Close();
                return result;
            }

            //Initialize the table directory, but do not yet read it...we will get to that 
            //shortly
            TTF_TABLE_DIRECTORY tblDir = new TTF_TABLE_DIRECTORY();

            for(int nCounter = 0; nCounter < ttOffsetTable.uNumOfTables; nCounter++)
            {
                //read the Directory..it is the next in data vector
                //total 16 bytes for 4 field... totally position independent reading
                fs.Read(tmpChArray, 0, 16);

                for(int i = 0; i < 4; i++)
                    tblDir.szTag[i] = (char)tmpChArray[i];

                string str = new string(tblDir.szTag);

                // The tag is compared case-insensitively with "name".
                if(str.ToLower().CompareTo("name") == 0)
                {
                    tblDir.uOffset = this.MakeLong(tmpChArray, 8, 11);
                    tblDir.uLength = this.MakeLong(tmpChArray, 12, 15);
                    fs.Seek((long)tblDir.uOffset, SeekOrigin.Begin);
                    
                    //Since we have found the name table, we will now load the name table header of 6 bytes...
                    //so totally position independent reading
                    TTF_NAME_TABLE_HEADER tableHeader = new TTF_NAME_TABLE_HEADER();
                    // In the six-byte name-table header, bytes 2 and 3 are the record count and
                    // bytes 4 and 5 the start of string storage.
                    fs.Read(tmpChArray, 0, 6);
                    tableHeader.uNRCount = this.MakeShort(tmpChArray[2], tmpChArray[3]); 
                    tableHeader.uStorageOffset = this.MakeShort(tmpChArray[4], tmpChArray[5]);

                    TTF_NAME_RECORD nameRecord = new TTF_NAME_RECORD();
                    for ( int i = 0; i < tableHeader.uNRCount; i++ )
                    {
                        // In each 12-byte record, bytes 6 and 7 are the name ID, 8 and 9 the
                        // string length, and 10 and 11 its offset within storage.
                        fs.Read(tmpChArray, 0, 12);
                        nameRecord.uNameID = MakeShort(tmpChArray[6], tmpChArray[7]);
                        nameRecord.uStringLength = MakeShort(tmpChArray[8], tmpChArray[9]);
                        nameRecord.uStringOffset = MakeShort(tmpChArray[10], tmpChArray[11]);

                        // we only want to extract PS name and family name
                        if ( nameRecord.uNameID == 6 || nameRecord.uNameID == 1 )
                        {
                            long pos = fs.Position;

                            // The string sits at table offset + storage offset + record offset.
                            // With a table at 300, storage at 100 and a record offset of 20, the
                            // read starts at 420.
                            fs.Seek((long)tblDir.uOffset + nameRecord.uStringOffset + tableHeader.uStorageOffset, SeekOrigin.Begin);

                            fs.Read(tmpChArray, 0, nameRecord.uStringLength);

                            // minimally check if the string is not garbage
                            // i.e, does not contain 0 (NUL char)
                            if ( tmpChArray[0] != 0 )
                            {
                                for (int k = 0; k < nameRecord.uStringLength; k++)
                                {
                                    charArray[k] = (char) tmpChArray[k];
                                }
                                string nameStr = new string(charArray, 0, nameRecord.uStringLength);

                                switch ( nameRecord.uNameID )
                                {
                                    case 1:
                                        lpFontProps.csName = nameStr;
                                        break;
                                    
                                    case 6:
                                        lpFontProps.psName = nameStr;
                                        break;
                                }
                            }

                            // Going back to the saved position lets the next 12-byte record be
                            // read in sequence.
                            fs.Seek( pos, SeekOrigin.Begin );
                        }
                    }
                }
            }
            fs.Close();
            return result;
        }

        /// <summary>
        /// Reads two NUL-terminated strings from a PFM file: the first gives csName and the file
        /// name (plus ".type1"), the second the PostScript name.
        /// </summary>
        private bool Get_PFM_FontProp(string fileName, ref FONT_PROPERTIES lpFontProps)
        {
            bool result = false;

            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            // The first string is read from a fixed byte offset.
            fs.Seek(210, SeekOrigin.Begin);

            int read = fs.ReadByte();
            string str = "";
            // Each loop stops at a zero byte or at the end of the stream, where ReadByte returns
            // -1.
            while( read > 0 )
            {
                str += ((char)read).ToString();
                read = fs.ReadByte();
            }

            lpFontProps.csName = str;		// copyright name
            lpFontProps.fileName = str + ".type1";

            read = fs.ReadByte();
            
            str = "";
            while( read > 0 )
            {
                str += ((char)read).ToString();
                read = fs.ReadByte();
            }

            lpFontProps.psName = str;		// postscript name

            fs.Close();
            return result;
        }

        /// <summary>
        /// Combines the bytes from start to end inclusive, most significant first. 00 00 01 2C
        /// gives 300.
        /// </summary>
        private ulong MakeLong(byte[] b, int start, int end)
        {
            ulong num = 0;

            for(int ii = start; ii <= end; ++ii )
            {
                num <<= 8;
                num |= b[ii];
            }
            
            return num;
        }

        /// <summary>
        /// The high byte is shifted left by eight, so 0x01 and 0x2C give 300.
        /// </summary>
        private ushort MakeShort(byte hByte, byte lByte)
        {
            return (ushort)((hByte<<8) | lByte);
        }

        #endregion Private members
    }       
}
