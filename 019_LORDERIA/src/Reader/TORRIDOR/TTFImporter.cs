/*
 * Converts a text object's string into vector entities by driving a native outline library through
 * a fixed call order: ClearTTFHatchPatterns, InitializeTTF, font face, style and height, hatch
 * patterns, AppendCharactersEx, GetOutLinesEx, then a copy and free of the buffer, then
 * FinishText. ConvertCBNtoShapes parses the returned integer buffer into polylines and circular
 * arcs. Those are scaled by the caller's factors divided by the 20000 given to InitializeTTF, then
 * slanted and, for Y mirroring, flipped about the x axis. Horizontal text is built in one native
 * session; vertical and MirrorY text are built one character at a time through ImportCharacter and
 * placed by running offsets. Every import fills an eight-float corner box and refreshes Ascent and
 * Decent, so those reflect only the most recent call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.InteropServices;
using LORDERIA.ObjectLibrary;


namespace LORDERIA.Reader.TORRIDOR
{
    /// <summary>
    /// The externs are static and take no handle, so each native session is reset by the caller
    /// before use. An instance holds only the metrics from its last import and the three index
    /// values set by the constructors.
    /// </summary>
    public class TTFImporter
    {
        int unicodeStartIndex;
        int unicodeEndIndex;
        int subsStartIndex;

        /// <summary>
        /// These are truncated to int from the native maximum ascent and decent after each import.
        /// They stay 0 until the first import on this instance.
        /// </summary>
        int ascent;
        int decent;

        public int Ascent
        {
            get
            {
                return ascent;
            }
        }

        public int Decent
        {
            get
            {
                return decent;
            }
        }

        #region Windows_API
        /// <summary>
        /// Callers here always pass 20000 and later divide their scale factors by the same number,
        /// so outline coordinates come back in units of 1/20000 of the requested scale.
        /// </summary>
        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern void InitializeTTF(float integerScale);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetDefaults(); 

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetFontFace(string faceName);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetFontStyle(EN_TTFFontStyle style);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetTextHeight(float height);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetHorizontalCharGap(float gap);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetVerticalCharGap(float gap);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetCharacterAngle(float angle);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetObliqueAngle(float angle);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetCharacterScale(float scaleX, float scaleY);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetAutoKern(EN_Bool autoKern);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetPropsSubscript(float percentageSize, float percentageLowered);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetPropsSuperscript(float percentageSize, float percentageRaised);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModeHorizontal();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModeVertical();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModeCharacterForward();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModeCharacterBackward();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModeCharacterUpside();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModeCharacterUpsideDown();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModeSubscript();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModeSuperscript();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModeNoscript();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetNurbPathCircleCCW(float radius, float cx, float cy, float startAngleCCW);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetNurbPathCircleCW(float radius, float cx, float cy, float startAngleCW);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetModePathText();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Single GetPathLengthOfCharacters();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 IncludeBorder(EN_Bool includeBorder);

        /// <summary>
        /// Every call in AddHatchPatterns passes 0 for future1 and future2 and fixes the algorithm
        /// to DIRECT_OFFSET and the corner style to SHARP.
        /// </summary>
        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 AddTTFHatchPatternLineEx(
            float borderGap,
            EN_BorderGapDirection borderGapDirection,
            float lineGap,
            float lineAngle,
            float baseX,
            float baseY,
            EN_HatchStyle hatchStyle,
            EN_Bool includeOffsetBorder,
            EN_OffsetAlgorithm algo,
            EN_OffsetCornerStyle cornerStyle,
            Int32 future1,
            Int32 future2
            );

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 AddTTFHatchPatternOffsetFillingEx(
            float offsetGap,
            EN_OffsetStyle style,
            EN_OffsetAlgorithm algo,
            EN_OffsetCornerStyle cornerStyle,
            Int32 future1,
            Int32 future2
            );

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 AddTTFHatchPatternOffsetInOutEx(
            float insideOffsetGap,
            Int32 insideOffsetCount,
            float outsideOffsetGap,
            Int32 outsideOffsetCount,
            EN_OffsetAlgorithm algo,
            EN_OffsetCornerStyle cornerStyle,
            Int32 future1,
            Int32 future2
            );

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 AddTTFHatchPatternHelixFillingEx(
            float helixGap,
            EN_HelixStyle style,
            EN_OffsetAlgorithm algo,
            EN_OffsetCornerStyle cornerStyle,
            Int32 future1,
            Int32 future2
            );

        /// <summary>
        /// CharSet.Unicode marshals the string as UTF-16, so each char of TextString reaches the
        /// native side unchanged.
        /// </summary>
        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 AppendCharactersEx(string text);

        /// <summary>
        /// Callers pass -1 as charPosition and read the return value as a count of Int32 values at
        /// pBuf. That buffer must be copied out and then released with DeleteTTFData, in that
        /// order, before the session ends.
        /// </summary>
        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 GetOutLinesEx(
            int charPosition,
            EN_ReturnType returnTypeData,
            ref IntPtr pBuf,
            float[] boundingBox
            );

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Single GetMaximumAscent();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Single GetMaximumDecent();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Single GetMaximumLineGap();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern void GetTotalBoundingBox(float[] fBox);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 FinishText();

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ClearTTFHatchPatterns();

        /// <summary>
        /// Frees a buffer returned through GetOutLinesEx. Once this runs, the pointer must not be
        /// read again.
        /// </summary>
        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern void DeleteTTFData(IntPtr ttfDataArray);

        [DllImport("ETLTTF.dll", CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall)]
        public static extern void DeleteCaretData(IntPtr ttfDataArray);
        #endregion //Windows_API

        /// <summary>
        /// Defaults to a start of 32, an end of 255 and a substitute start of 32.
        /// </summary>
        public TTFImporter()
        {
            unicodeStartIndex = 32;
            unicodeEndIndex = 255;
            subsStartIndex = 32;
        }

        /// <summary>
        /// Stores the three values as given, with no range check between startI and endI.
        /// </summary>
        public TTFImporter(int startI, int endI, int subsI)
        {
            unicodeStartIndex = startI;
            unicodeEndIndex = endI;
            subsStartIndex = subsI;
        }

        /// <summary>
        /// The result is an ArrayList of LORDERIAEntity objects in the caller's units. boundingBox
        /// must have at least eight elements and is overwritten as corners in the order min-min,
        /// max-min, max-max, min-max. torridorText.TextString is reversed in place for X mirroring.
        /// </summary>
        public ArrayList ImportTTF(ETLGCMText torridorText, TextMode textMode, float [] boundingBox,
            double scaleX, double scaleY)
        {
            ArrayList tempEntityList = new ArrayList();
            double slantAngle = torridorText.SlantAngle;

            // Only horizontal text is imported as a single string. Any other direction goes to
            // ImportTTF_Vertical, which builds the text glyph by glyph.
            if (torridorText.WrittingDirection == EN_TTFTextDirection.TTF_HORIZONTAL)
            {
                // Only plain MirrorY is sent to ImportTTF_MirrorY. Ring_MirrorY stays on this path
                // and is flipped after conversion instead.
                if (textMode != TextMode.MirrorY)
                {
                    // Resetting patterns and reinitializing first stops hatch patterns or modes
                    // from an earlier import on any instance from carrying over into this one.
                    ClearTTFHatchPatterns();
                    InitializeTTF(20000);

                    SetFontFace(torridorText.FontFace);
                    SetFontStyle(torridorText.FontStyle);
                    SetTextHeight((float)torridorText.TextHeight);

                    AddHatchPatterns(torridorText);

                    if (torridorText.WrittingDirection == EN_TTFTextDirection.TTF_HORIZONTAL)
                    {
                        SetModeHorizontal();
                        // The gap is the text's Spacing times scaleY, handed to the native side
                        // before characters are appended.
                        SetHorizontalCharGap((float)(torridorText.Spacing * scaleY));
                    }
                    // For backward characters the string is reversed so that the line still reads
                    // in order once each glyph is mirrored; torridorText.TextString itself is
                    // overwritten, so a second call with the same object reverses it back.
                    if (textMode == TextMode.MirrorX || textMode == TextMode.Ring_MirrorX)
                    {
                        slantAngle = -slantAngle;
                        SetModeCharacterBackward();

                        //Inorder to change the text line,the mode is suppressed ,and text string is reversed
                        if (torridorText.WrittingDirection ==EN_TTFTextDirection.TTF_HORIZONTAL)
                        {
                            string tempBuf = torridorText.TextString;
                            char[] tempCharStr = tempBuf.ToCharArray();
                            tempBuf = "";
                            // Builds the reversed string char by char, so "AB1" becomes "1BA".
                            for (int i = tempCharStr.Length - 1; i >= 0; i--)
                            {
                                char tempC = tempCharStr[i];
                                tempBuf = tempBuf + tempC;
                            }
                            torridorText.TextString = tempBuf;
                        }// no need when vectical
                    }

                    AppendCharactersEx(torridorText.TextString);

                    IntPtr returnBufFirst = IntPtr.Zero;
                    EN_ReturnType returnTypeData = EN_ReturnType.HATCH_OUTLINE;
                    // The native side fills boundingBox here in its own units; ScaleBBox converts
                    // it further down.
                    int size = GetOutLinesEx(-1, returnTypeData, ref returnBufFirst, boundingBox);

                    // A returned size of 0 gives an empty array, and ConvertCBNtoShapes then
                    // returns an empty list.
                    int[] returnBufFirstInt = new int[size];
                    System.Runtime.InteropServices.Marshal.Copy(returnBufFirst, returnBufFirstInt, 0, size);
                    // The outline data has already been copied into managed memory, so the native
                    // buffer can be freed before FinishText.
                    DeleteTTFData(returnBufFirst);

                    FinishText();

                    // Dividing by 20000 undoes the InitializeTTF value. With scaleX = 2, a raw x
                    // of 40000 becomes 4.
                    tempEntityList = ConvertCBNtoShapes(returnBufFirstInt, size, scaleX / 20000d,
                        scaleY / 20000d);

                    // This branch only ever sees Ring_MirrorY, since plain MirrorY was routed away
                    // earlier. Each Y is negated before slanting, which is the reverse of the
                    // order used in ImportCharacter.
                    if (textMode == TextMode.MirrorY || textMode == TextMode.Ring_MirrorY)
                    {
                        GetCharacterUpsideDown(tempEntityList);
                    }
                    // These are read after FinishText and truncated, so 12.9 becomes 12.
                    ascent = (int)GetMaximumAscent();
                    decent = (int)GetMaximumDecent();
                    // Uses the same factors as the entities, so the box and the shapes share
                    // units.
                    ScaleBBox(boundingBox, scaleX / 20000d,
                        scaleY / 20000d);

                    // Slant is applied last, using the angle whose sign was flipped for X
                    // mirroring.
                    Slant t = new Slant();
                    t.GetSlantedObject(tempEntityList, slantAngle);
                }
                else
                {
                    // Plain MirrorY text is placed character by character so that each glyph can
                    // be flipped and then moved back up by the text height.
                    tempEntityList=ImportTTF_MirrorY(torridorText,boundingBox,scaleX,scaleY);
                }
            }
            else
            {
                //This is vertical
                tempEntityList = ImportTTF_Vertical(torridorText, textMode, boundingBox, scaleX, scaleY);
            }

            return tempEntityList;
        }//

        /**********************************************************************
                
            All the characters are vertical
            * 
        ***********************************************************************/
        private ArrayList ImportTTF_Vertical(ETLGCMText torridorText, TextMode textMode, float[] boundingBox,
            double scaleX, double scaleY)
        {
            // Builds each character in its own native session, centers it on x = 0 and stacks it
            // downward. The running offset curTotalOffset therefore only decreases.
            ArrayList entityList = new ArrayList();

            // This is scratch space for one character's eight-float box and is overwritten by each
            // ImportCharacter call.
            float[] tempBBox = new float[8] ;
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;

            // A worked example: a first glyph with ymin 0 and ymax 10 moves the offset to -10. A
            // spacing of 2 after scaleY takes it to -12. A next glyph with ymin 0 and ymax 8 makes
            // it -20.
            double curTotalOffset = 0 ; // first char, no offset

            for (int i = 0 ; i < torridorText.TextString.Length; i ++)
            {
                // For vertical text, ImportCharacter computes the box from the converted entities,
                // which are already in caller units. An empty glyph instead gets a scaled native
                // box whose height equals its width.
                ArrayList tempEntitiesBuf = ImportCharacter(i, torridorText, textMode, tempBBox,
                    scaleX, scaleY);

                // Indices follow the corner layout, so [0],[1] give the lower-left corner, [2] the
                // right edge and [5] the top.
                double xmin = tempBBox[0];
                double ymin = tempBBox[1];
                double xmax = tempBBox[2];
                double ymax=tempBBox[5];

                // get the maximun Xmax to calcute the total Xmax
                if (maxX < xmax)
                    maxX = xmax;

                // get the first character's left bottom to combine with
                // the data
                if (i == 0)
                {
                    minX = xmin;
                    minY = ymin;
                }

                char tempChar = torridorText.TextString[i];
                double topWidth = ymax - ymin ;
                double cx = (xmax + xmin) / 2;
                // The test is on the character itself, not on whether it produced entities, so a
                // space is placed by its box height alone.
                if (tempChar != ' ')
                {
                    // Subtracting ymin as well as the height makes the offset absorb the glyph's
                    // own vertical start. With ymin 2 and ymax 10, the offset drops by 10, not 8.
                    curTotalOffset += (-topWidth - ymin);
              
                    for (int c = 0; c < tempEntitiesBuf.Count; c ++)
                    {
                        LORDERIAEntity tempEnt = null ;
                        tempEnt = (LORDERIAEntity)tempEntitiesBuf[c];
                        tempEnt.SetNewPos(new LORDERIAPointEx(0,0),
                            new LORDERIAPointEx(-cx,curTotalOffset));
                    }
                }
                else
                {
                    // The box height of a space with no entities was set to its width by
                    // ImportCharacter, so a space 6 wide lowers the offset by 6.
                    curTotalOffset += -topWidth;

                    for (int c = 0; c < tempEntitiesBuf.Count; c ++)
                    {
                        LORDERIAEntity tempEnt = null ;
                        tempEnt = (LORDERIAEntity)tempEntitiesBuf[c];
                        // The first SetNewPos uses ymin as its reference point, and the second
                        // applies the same center and offset pair used for other glyphs.
                        tempEnt.SetNewPos(
                              new LORDERIAPointEx(0, ymin),
                            new LORDERIAPointEx(0,0));

                        tempEnt.SetNewPos(new LORDERIAPointEx(0, 0),
                            new LORDERIAPointEx(-cx, curTotalOffset));
                    }
                }

                // Count to the next
                curTotalOffset -= torridorText.Spacing * scaleY;

                // Entities are added in string order, so the list runs from the top character to
                // the bottom one.
                entityList.AddRange(tempEntitiesBuf);
            }

            // curTotalOffset is negative and includes the spacing subtracted after the last
            // character too. maxY therefore lies below minY. With an empty string, the
            // double.MaxValue and MinValue seeds are what get cast to float here.
            double maxY = minY + curTotalOffset;

            // minX and minY come from the first character's box before it was shifted, and maxX is
            // the largest xmax seen across all characters.
            boundingBox[0] = (float)minX ;
            boundingBox[1] = (float)minY ;

            boundingBox[2] = (float)maxX ;
            boundingBox[3] = (float)minY ;

            boundingBox[4] = (float)maxX;
            boundingBox[5] = (float)maxY;

            boundingBox[6] = (float)minX;
            boundingBox[7] = (float)maxY ;

            return entityList;
        }//

        /*************************************************************
            
            Make all the characters in this text upside down
         **************************************************************/
        public void GetCharacterUpsideDown(ArrayList entityList)
        {
            // Negates Y in place across the whole list. Any entry whose EntityType is neither
            // POLYLINE nor LINE raises an exception, so the list must hold only those two kinds.
            for (int i = 0; i < entityList.Count; i ++)
            {
                LORDERIAEntity tempEntity = (LORDERIAEntity)entityList[i];
                if (tempEntity.EntityType == EN_EntityType.POLYLINE)
                {
                    LORDERIAPolyLine tempPLine = (LORDERIAPolyLine)tempEntity;
                    GetCharacterUpsideDown(tempPLine);
                }
                else if (tempEntity.EntityType == EN_EntityType.LINE)
                {
                    LORDERIALine tempLine = (LORDERIALine)tempEntity;
                    GetCharacterUpsideDown(tempLine);
                }
                else
                    throw new Exception("not implemented yet");
            }//
        }//

        /// <summary>
        /// Each entry in VerticesAray is cast to LORDERIAVertex, so the array must hold only
        /// vertices.
        /// </summary>
        public void GetCharacterUpsideDown(LORDERIAPolyLine pline)
        {
            for (int i = 0; i <pline.VerticesAray.Count; i ++)
            {
                LORDERIAVertex tempVertex = (LORDERIAVertex)pline.VerticesAray[i];
                GetCharacterUpsideDown(tempVertex);
            }
        }

        private void GetCharacterUpsideDown(LORDERIALine line)
        {
            GetCharacterUpsideDown(line.StartPoint);
            GetCharacterUpsideDown(line.EndPoint);
        }

        /*******************************************************
            
            Mirror the Y by changing the sign of Y
         * ******************************************************/
        private void GetCharacterUpsideDown(LORDERIAVertex pt)
        {
            // Reflects about the x axis, so (3, 5) becomes (3, -5) and a second call restores it.
            pt.Vertex.Y = -pt.Vertex.Y;
        }//

        private void GetCharacterUpsideDown(LORDERIAPointEx pt)
        {
            pt.Y = -pt.Y;
        }//

        /// <summary>
        /// Runs a complete native session for the single character at charIndex, which must lie in
        /// 0 to TextString.Length - 1 or Substring throws. boundingBox receives that character's
        /// box in caller units.
        /// </summary>
        public ArrayList ImportCharacter(int charIndex, ETLGCMText torridorText, TextMode textMode, float[] boundingBox,
            double scaleX, double scaleY)
        {
            ArrayList tempEntityList = new ArrayList();
            double slantAngle = torridorText.SlantAngle;
            ClearTTFHatchPatterns();
            // Every character gets a fresh session. No horizontal or vertical mode and no
            // character gap is set here, so gaps between glyphs are added by the calling loops.
            InitializeTTF(20000);

            SetFontFace(torridorText.FontFace);
            SetFontStyle(torridorText.FontStyle);
            SetTextHeight((float)torridorText.TextHeight);

            // X mirroring here only flips the slant sign and sets backward mode. No string
            // reversal is needed for a single char.
            if (textMode == TextMode.MirrorX || textMode == TextMode.Ring_MirrorX)
            {
                slantAngle = -slantAngle;
                SetModeCharacterBackward();
            }

            // AddHatchPatterns is called after the mode is set and before the character is
            // appended, matching the order used in ImportTTF.
            string tempStr = torridorText.TextString.Substring(charIndex, 1);

            AddHatchPatterns(torridorText);

            AppendCharactersEx(tempStr);

            IntPtr returnBufFirst = IntPtr.Zero;
            EN_ReturnType returnTypeData = EN_ReturnType.HATCH_OUTLINE;
            int size = GetOutLinesEx(-1, returnTypeData, ref returnBufFirst, boundingBox);

            int[] returnBufFirstInt = new int[size];
            System.Runtime.InteropServices.Marshal.Copy(returnBufFirst, returnBufFirstInt, 0, size);
            DeleteTTFData(returnBufFirst);

            FinishText();

            // The same 1/20000 scaling as ImportTTF, so single glyphs and whole strings come out
            // in the same units.
            tempEntityList = ConvertCBNtoShapes(returnBufFirstInt, size, scaleX / 20000d,
                scaleY / 20000d);

            Slant t = new Slant();

            // For Y mirroring the glyph is slanted first and then flipped, so the slant's apparent
            // direction is mirrored as well.
            if (textMode == TextMode.MirrorY || textMode == TextMode.Ring_MirrorY)
            {
                t.GetSlantedObject(tempEntityList, slantAngle);
                GetCharacterUpsideDown(tempEntityList);
            }
            else
            {
                t.GetSlantedObject(tempEntityList, slantAngle);
            }

            // Overwrites the instance metrics each time, so after a loop over characters they
            // describe only the last one.
            ascent = (int)GetMaximumAscent();
            decent = (int)GetMaximumDecent();
            // Vertical glyphs take their box from the actual shape extents, already scaled. The
            // else path scales the native box instead, so the two paths must not both scale.
            if (tempEntityList.Count != 0 && torridorText.WrittingDirection == EN_TTFTextDirection.TTF_VERTICAL)
                CalculateBoundingBox(tempEntityList, boundingBox);
            else
            {

                // An empty result gets a square box. If the native box has [0] = 100 and [4] =
                // 700, then [5] and [7] become [1] + 600 before scaling.
                if (tempEntityList.Count == 0)
                {
                    // This is a empty space which is not part of this line,
                    // so create it's bounding box
                    float width = boundingBox[4] - boundingBox[0];
                    boundingBox[5] = boundingBox[1] + width;
                    boundingBox[7] = boundingBox[1] + width;

                }
                ScaleBBox(boundingBox, scaleX / 20000d,
                    scaleY / 20000d);
            }

            return tempEntityList;
        }// importCharacter()

        /// <summary>
        /// Rebuilds all eight slots from the lower-left corner, the right edge [2] and the top [5],
        /// ignoring [3], [4], [6] and [7]. With scale 1/20000, a box from (20000, 0) to (60000,
        /// 40000) becomes (1, 0) to (3, 2).
        /// </summary>
        private void ScaleBBox(float[] bbox, double scaleX, double scaleY)
        {
            float minX = bbox[0];
            float minY = bbox[1];
            // Width and height are taken before scaling and then scaled on their own, which gives
            // the same result as scaling both corners.
            float width = bbox[2] - minX;
            float height = bbox[5] - minY;

            width *= (float)scaleX;
            height *= (float)scaleY;

            minX *= (float)scaleX;
            minY *= (float)scaleY;

            float maxX = minX + width;
            float maxY = minY + height;

            bbox[0] = minX;
            bbox[1] = minY;

            bbox[2] = maxX;
            bbox[3] = minY;

            bbox[4] = maxX;
            bbox[5] = maxY;

            bbox[6] = minX;
            bbox[7] = maxY;
        }

        /// <summary>
        /// Sends each pattern on the text to the matching native hatch call. An entry whose
        /// HatchType matches none of the four branches is skipped. This must run after
        /// InitializeTTF and before AppendCharactersEx, as both callers do.
        /// </summary>
        public void AddHatchPatterns(ETLGCMText torridorText)
        {
            for (int i = 0; i < torridorText.HatchExPatternList.Count; i ++)
            {
                if (((LORDERIAHatchExPattern)torridorText.HatchExPatternList[i]).HatchType ==
                    HatchPatternType.Line)
                {
                    LORDERIAHatchExPatternLine temp =
                        (LORDERIAHatchExPatternLine)torridorText.HatchExPatternList[i];
                    float borderGap = (float)temp.SafetyMargin;
                    float gap       = (float)temp.SpaceValue;
                    string tempStr  = temp.StyleType.ToString();
                    // Converts by name, ignoring case. A StyleType whose name is not an
                    // EN_HatchStyle member makes Enum.Parse throw ArgumentException.
                    EN_HatchStyle style = (EN_HatchStyle)Enum.Parse(typeof(EN_HatchStyle), tempStr, true);
                    float angle     = (float)temp.Angle;

                    // The line hatch is anchored at the text's FirstAllignPt, and the border gap
                    // is applied inward.
                    AddTTFHatchPatternLineEx(borderGap,
                        EN_BorderGapDirection.INWARD, gap, angle,
                        (float)torridorText.FirstAllignPt.X,
                        (float)torridorText.FirstAllignPt.Y,
                        style,
                        EN_Bool.LORDERIA_TRUE,
                        EN_OffsetAlgorithm.DIRECT_OFFSET,
                        EN_OffsetCornerStyle.SHARP,
                        0,0);
                }//
                else if (((LORDERIAHatchExPattern)torridorText.HatchExPatternList[i]).HatchType ==
                    HatchPatternType.OffsetFill)
                {
                    LORDERIAHatchExPatternOffSetFill temp =
                        (LORDERIAHatchExPatternOffSetFill)torridorText.HatchExPatternList[i];
                    float offsetGap =(float)temp.OffSetGap ;

                    // Offset filling always runs from inside to outside.
                    AddTTFHatchPatternOffsetFillingEx(
                        offsetGap, EN_OffsetStyle.FROM_IN_TO_OUT,
                        EN_OffsetAlgorithm.DIRECT_OFFSET, 
                        EN_OffsetCornerStyle.SHARP, 0,0);
                }
                else if (((LORDERIAHatchExPattern)torridorText.HatchExPatternList[i]).HatchType ==
                    HatchPatternType.OffsetInOut)
                {
                    LORDERIAHatchExPatternOffsetInOut temp =
                        (LORDERIAHatchExPatternOffsetInOut)torridorText.HatchExPatternList[i];
                    // Gaps and counts are read from the pattern's OutWard and InWard properties.
                    // The algorithm and corner style are fixed, as for the other kinds.
                    AddTTFHatchPatternOffsetInOutEx(
                        (float)temp.OutWardGap, temp.OutWardCount,
                        (float)temp.InWardGap, temp.InWardCount,
                        EN_OffsetAlgorithm.DIRECT_OFFSET, EN_OffsetCornerStyle.SHARP, 0, 0);
                }//
                else if (((LORDERIAHatchExPattern)torridorText.HatchExPatternList[i]).HatchType ==
                    HatchPatternType.Helix)
                {
                    LORDERIAHatchExPatternHelix temp =
                        (LORDERIAHatchExPatternHelix)torridorText.HatchExPatternList[i];

                    float offsetGap = (float)temp.OffSetGap;

                    // Helix filling always runs from outside to inside.
                    AddTTFHatchPatternHelixFillingEx(
                        offsetGap, EN_HelixStyle.HELIX_FROM_OUT_TO_IN,
                        EN_OffsetAlgorithm.DIRECT_OFFSET,
                        EN_OffsetCornerStyle.SHARP, 0, 0);
                }
            }// for
        }//

        /// <summary>
        /// Reads textData as records that start with a type code. For codes 40 and 41, the
        /// following two ints are a relative x, y step added to a running position. Line-to runs
        /// are collected into polylines, scaled by SetNewScaleFac when they are flushed. Conic
        /// records become arc entities.
        /// </summary>
        public ArrayList ConvertCBNtoShapes(int[] textData, int arraySize,
           double scalingFacX, double scalingFacY)
        {
            ArrayList list = new ArrayList();
            int currentX = 0;
            int currentY = 0;
            bool bMoveTo = false;
            bool bConicTo = false;
            LORDERIAPolyLine pPolyline = new LORDERIAPolyLine();
            // The loop stops before index arraySize - 3. A buffer of 9 ints therefore visits only
            // the records starting at 0 and 3.
            for (int i = 0; i < arraySize - 3; i += 3)
            {
                // Type codes other than 40, 41 and 42 are skipped without changing the running
                // position.
                int type = textData[i];
                int x = textData[i + 1];
                int y = textData[i + 2];
                switch (type)
                {
                    case 40: // line to . x , y are relative.
                        {
                            // A polyline with more than one vertex is flushed here only when the
                            // previous record was not also code 40. Consecutive 40 records keep
                            // adding to the same polyline.
                            if (pPolyline != null && !bMoveTo && pPolyline.VerticesAray.Count > 1)
                            {
                                pPolyline.SetNewScaleFac(scalingFacX, scalingFacY);
                                list.Add(pPolyline);
                                pPolyline = new LORDERIAPolyLine();
                            }
                            // Coordinates accumulate, so steps of (10, 0) then (0, 5) put the
                            // point at (10, 5).
                            currentX += x;
                            currentY += y;
                            LORDERIAVertex pVertex = new LORDERIAVertex(currentX, currentY);
                            pPolyline.VerticesAray.Add(pVertex);
                            bMoveTo = true;
                            bConicTo = false;
                        }
                        break;
                    case 41://move to . x , y are relative.
                        {
                            // At the very first record, a polyline is started at the origin, so
                            // the first step is drawn from (0, 0).
                            if (i == 0)
                            {
                                LORDERIAVertex pVertex = new LORDERIAVertex(0, 0);
                                pPolyline = new LORDERIAPolyLine();
                                pPolyline.VerticesAray.Add(pVertex);
                            }
                            bMoveTo = false;
                            // After an arc, the arc's end point is added first, multiplied by the
                            // scale factors, so the next segment joins the arc.
                            if (bConicTo)
                            {
                                LORDERIAVertex pVertex = new LORDERIAVertex(
                                                currentX * scalingFacX,
                                                currentY * scalingFacY);
                                pPolyline.VerticesAray.Add(pVertex);
                                bConicTo = false;
                            }
                            // The polyline still being built when the loop ends is not added to
                            // the list. Only records 40 and 42 flush it.
                            currentX += x;
                            currentY += y;
                            LORDERIAVertex pVertex2 = new LORDERIAVertex(currentX, currentY);
                            pPolyline.VerticesAray.Add(pVertex2);
                        }
                        break;
                    case 42: // conic to
                        {
                            // A conic record spans five ints: type, end step x, y, and center step
                            // cx, cy. CreateArc moves currentX and currentY to the arc's end
                            // point.
                            LORDERIAEllipse rArc = CreateArc(ref currentX, ref currentY, x, y,
                                    textData[i + 3], textData[i + 4]);
                            // A polyline with fewer than two vertices is dropped here and not
                            // flushed.
                            if (pPolyline != null)
                            {
                                if (!bMoveTo)
                                {
                                    if (pPolyline.VerticesAray.Count > 1)
                                    {
                                        pPolyline.SetNewScaleFac(scalingFacX, scalingFacY);
                                        list.Add(pPolyline);
                                        pPolyline = new LORDERIAPolyLine();
                                    }
                                }
                                else
                                    pPolyline = new LORDERIAPolyLine();
                            }
                            // If CreateArc returned null for a collinear or case-3 arc, this call
                            // throws NullReferenceException.
                            rArc.SetNewScaleFac(scalingFacX, scalingFacY);
                            list.Add(rArc);	// Ellipse arcs.
                            bConicTo = true;
                            // Together with the loop's += 3, this advances 5 ints and skips the
                            // two center values.
                            i += 2;
                        }
                        break;
                }
            }//end for
            return list;
        }

        /// <summary>
        /// Builds a circular arc from the current point to the current point plus (newX, newY),
        /// with its center at the current point plus (newCx, newCy). It then moves the current
        /// point to the arc's end.
        /// </summary>
        private LORDERIAEllipse CreateArc(ref int currentX, ref int currentY, int newX,
            int newY, int newCx, int newCy)
        {
         
            LORDERIAEllipse rArc = new LORDERIAEllipse();

            LORDERIAPointEx cPt = new LORDERIAPointEx();
            LORDERIAPointEx mPt = new LORDERIAPointEx();
            LORDERIAPointEx s1Pt = new LORDERIAPointEx();
            s1Pt.X = currentX;
            s1Pt.Y = currentY;
            // All three points are absolute. For a current point (0, 0), an end step (10, 10) and
            // a center step (10, 0), the center is (10, 0) and the end is (10, 10).
            mPt.X = currentX + newX;
            mPt.Y = currentY + newY;
            cPt.X = currentX + newCx;
            cPt.Y = currentY + newCy;

            double startAngle = 0;
            double endAngle = 0;

            rArc.CenterPoint = cPt;
            // The radius is the distance from start to center. In that example it is 10, and
            // RatioMinorMajor = 1 below makes the ellipse a circle.
            rArc.EndMajorPoint.X = Math.Abs(Math.Sqrt(Math.Pow(s1Pt.X - cPt.X, 2) +
                    Math.Pow(s1Pt.Y - cPt.Y, 2)));
            rArc.EndMajorPoint.Y = 0;
            // Return values -1 and 3 produce no arc. Any value other than -1, 1, 2 or 3 leaves
            // both angles at 0.
            int arcDirection = LORDERIAUtility.ArcDirection(s1Pt.X- cPt.X, s1Pt.Y- cPt.Y, mPt.X- cPt.X, mPt.Y - cPt.Y);
            switch (arcDirection)
            {
                case -1:	// == 0 collinear.
                    return null;
                case 1:		// > 0  counter-clockwise
                    //s->m->e
                    startAngle = Math.Atan2(s1Pt.Y - cPt.Y, s1Pt.X - cPt.X);
                    // Atan2 returns values in (-π, π], so one addition of 2π brings any angle into
                    // [0, 2π).
                    while (startAngle < 0)
                        startAngle += 2 * Math.PI;
                    endAngle = Math.Atan2(mPt.Y - cPt.Y,
                                mPt.X - cPt.X);
                    while (endAngle < 0)
                        endAngle += 2 * Math.PI;
                    // In the example, code 1 gives a start angle of π for (0, 0) and an end angle
                    // of π/2 for (10, 10).
                    rArc.Direction = EN_EllipseDirection.CW;
                    break;
                case 2:	// < 0 clockwise
                    //s->e->m
                    endAngle = Math.Atan2(s1Pt.Y - cPt.Y,
                                s1Pt.X - cPt.X);
                    while (endAngle < 0)
                        endAngle += 2 * Math.PI;
                    // For code 2 the roles are swapped: the start point supplies endAngle and the
                    // end point supplies startAngle.
                    startAngle = Math.Atan2(mPt.Y - cPt.Y,
                                mPt.X - cPt.X);
                    while (startAngle < 0)
                        startAngle += 2 * Math.PI;
                    rArc.Direction = EN_EllipseDirection.CCW;
                    break;
                case 3: // on the same direction means a circle
                    return null;
            }//

            // The variables are assigned crosswise. In the code-1 example, StartParam becomes π/2
            // and EndParam becomes π.
            rArc.StartParam = endAngle;
            rArc.EndParam = startAngle;
            rArc.RatioMinorMajor = 1;

            // The inputs are ints, so these sums are whole numbers and the cast keeps the running
            // position exact.
            currentX = (int)mPt.X;
            currentY = (int)mPt.Y;

            return rArc;
        }

        /*****************************************************************
                
            If the upper bbox is mirroed , the position will be changed..
         ***************************************************************/
        private ArrayList ImportTTF_MirrorY(ETLGCMText torridorText, float[] boundingBox,
            double scaleX, double scaleY)
        {
            // Imports each character flipped by MirrorY and lays the glyphs left to right. Every
            // glyph is shifted up by TextHeight to undo the flip.
            ArrayList entityList = new ArrayList();

            float[] tempBBox = new float[8] ;
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            float maxX = float.MinValue;

            // Two glyphs 3 and 4 wide with Spacing 1 are placed at offsets 0 and 4, and the offset
            // ends at 9.
            float curTotalOffset = 0 ; // first character, no offset
            // This is never changed, so every glyph gets the same vertical shift of TextHeight.
            float curTotalYOffset = 0 ;

            for (int i = 0 ; i < torridorText.TextString.Length; i ++)
            {
                ArrayList tempEntitiesBuf = ImportCharacter(i, torridorText, TextMode.MirrorY, tempBBox,
                    scaleX, scaleY);

                float xmin = tempBBox[0];
                float ymin = tempBBox[1];
                float xmax = tempBBox[2];
                float ymax=tempBBox[5];

                // Despite its name, maxX collects the largest top edge ymax, which becomes the
                // box's top.
                if (maxX < ymax)
                    maxX = ymax;

                // get the first character's left bottom to combine with
                // the data
                if (i == 0)
                {
                    minX = xmin;
                    minY = ymin;
                }


                // Every entity of the glyph receives the same shift, so the glyph keeps its shape.
                for (int c = 0; c < tempEntitiesBuf.Count; c ++)
                {
                    LORDERIAEntity tempEnt = null ;
                    tempEnt = (LORDERIAEntity)tempEntitiesBuf[c] ;
                    tempEnt.SetNewPos(new LORDERIAPointEx(0,0),
                        new LORDERIAPointEx(curTotalOffset, torridorText.TextHeight - curTotalYOffset)) ;
                }

                // The advance adds the unscaled Spacing plus the glyph's box width, so the offset
                // includes a trailing gap after the last character.
                entityList.AddRange(tempEntitiesBuf) ;

                // this bbox is different from character's bbox
                // make the mirror Y all right
                curTotalOffset += ( (float)torridorText.Spacing + xmax - xmin) ;
            }

            // Despite its name, maxY is the right edge, minX plus the total advance. In the
            // example with minX 0, it is 9.
            float maxY = minX + curTotalOffset;

            boundingBox[0] = minX ;
            boundingBox[1] = minY ;

            boundingBox[2] = maxY ;
            boundingBox[3] = minY ;

            boundingBox[4] = maxY;
            boundingBox[5] = maxX;

            boundingBox[6] = minX;
            boundingBox[7] = maxX ;

            return entityList;
        }

        /// <summary>
        /// Fills the corner layout with the extents of every polyline vertex and line end point.
        /// Any other entity type throws. An empty list returns early and leaves boundingBox
        /// untouched.
        /// </summary>
        private void CalculateBoundingBox(ArrayList entityList, float[] boundingBox)
        {
            // Without this early return, an empty list would write the float.MaxValue and MinValue
            // seeds into the box.
            if (entityList.Count == 0)
                return;

            float minX = float.MaxValue;
            float minY = float.MaxValue;

            float maxX = float.MinValue;
            float maxY = float.MinValue ;

            // Arcs are not measured here, so the list must hold only polylines and lines when this
            // is called.
            for (int i = 0 ; i < entityList.Count; i ++)
            {
                LORDERIAEntity tempEntity = (LORDERIAEntity)entityList[i] ;
                if (tempEntity.EntityType == EN_EntityType.POLYLINE)
                {
                    LORDERIAPolyLine tempPLine = (LORDERIAPolyLine)tempEntity;
                    for (int j = 0; j < tempPLine.VerticesAray.Count; j ++)
                    {
                        LORDERIAPointEx tempPoint = ((LORDERIAVertex)tempPLine.VerticesAray[j]).Vertex;

                        if (minX > tempPoint.X)
                            minX = (float)tempPoint.X ;
                        if (minY > tempPoint.Y)
                            minY = (float)tempPoint.Y ;
                        if (maxX < tempPoint.X)
                            maxX = (float)tempPoint.X ;
                        if (maxY < tempPoint.Y)
                            maxY = (float)tempPoint.Y ;
                    }
                }
                else if (tempEntity.EntityType == EN_EntityType.LINE)
                {
                    //Line
                    LORDERIALine tempLine = (LORDERIALine)tempEntity;
                    LORDERIAPointEx tempPoint = tempLine.StartPoint;
                    if (minX > tempPoint.X)
                        minX = (float)tempPoint.X;
                    if (minY > tempPoint.Y)
                        minY = (float)tempPoint.Y;
                    if (maxX < tempPoint.X)
                        maxX = (float)tempPoint.X;
                    if (maxY < tempPoint.Y)
                        maxY = (float)tempPoint.Y;
                    tempPoint = tempLine.EndPoint;
                    if (minX > tempPoint.X)
                        minX = (float)tempPoint.X;
                    if (minY > tempPoint.Y)
                        minY = (float)tempPoint.Y;
                    if (maxX < tempPoint.X)
                        maxX = (float)tempPoint.X;
                    if (maxY < tempPoint.Y)
                        maxY = (float)tempPoint.Y;
                }//
                else
                    throw new Exception("new shape");
            }// for

            // The box is written in the same corner order as ScaleBBox: min-min, max-min, max-max,
            // min-max.
            boundingBox[0] = minX;
            boundingBox[1] = minY;

            boundingBox[2] = maxX;
            boundingBox[3] = minY;

            boundingBox[4] = maxX;
            boundingBox[5] = maxY ;

            boundingBox[6] = minX ;
            boundingBox[7] = maxY ;
        }

    }//
}
