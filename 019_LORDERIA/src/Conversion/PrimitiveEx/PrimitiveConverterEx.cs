/*
 * Turns text, multi-line text and two kinds of hatch entities into plain geometry, after the base
 * PrimitiveConverter has handled each entity. ConvertEntity dispatches by type. Single-line text
 * becomes TrueType outlines, SHX shapes or FNT shapes, depending on the primary font named by its
 * style. MText is parsed into formatted runs (TextInfo), each run is exploded into outlines or
 * shapes, and the runs are laid out line by line below the insert point. HATCH is filled through
 * Hatching.Hatch. HATCHEX is handed to the static LORDERIAHatchExUtil, whose integer command
 * stream is decoded into lines. Generated pieces are passed back into ConvertEntity or the base
 * PolyDraw and Shape converters, and style lookups read the STYLE list through docAccessInterface.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.IO;

using LORDERIA.ObjectLibrary;
using LORDERIA.Conversion.Fonts.FNT;
using LORDERIA.Hatching;
using LORDERIA.TTF;
using LORDERIA.Writer;
using LORDERIA.Text.Shx2Fnt;
using TTFDataStructures = LORDERIA.TTF.TTFDataStructures;


namespace LORDERIA.Conversion.PrimitiveEx
{
    /// <summary>
    /// 扩展的图元转换器，处理文字、多行文字及填充实体。
    /// </summary>
    public class PrimitiveConverterEx : PrimitiveConverter
    {
        /// <summary>
        /// Format flag for GetGlyphOutline asking for native TrueType outline data, which
        /// ExplodeTtfString walks as polygon headers, curve headers and points.
        /// </summary>
        private const uint GGO_NATIVE = 2;

        /// <summary>
        /// Fills one ABC structure, so callers pass the same code for first and last character and
        /// get the widths of a single glyph.
        /// </summary>
        [DllImport("gdi32")]
        private static extern int GetCharABCWidths(IntPtr hDC,  
            int uFirstChar,    // 第一个字符
            int uLastChar, 	   // 最后一个字符
            ref TTFDataStructures.ABC lpabc);  // 指向保存宽度数据结构的缓冲区
 
        /// <summary>
        /// Win32 text metrics query for the font selected into hDC.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
        private static extern int GetTextMetrics(IntPtr hDC, ref TTFDataStructures.TEXTMETRIC lpMetrics);

        /// <summary>
        /// Called twice per glyph: with a zero size and a null buffer it returns the byte count
        /// needed, and with a buffer of that size it writes the outline; lpmat2 is the transform
        /// applied to the outline.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern uint GetGlyphOutline( 
            IntPtr hdc, uint uChar, uint uFormat, 
            out TTFDataStructures.GLYPHMETRICS lpgm, uint cbBuffer, 
            IntPtr lpvBuffer, ref TTFDataStructures.MAT2 lpmat2);

        /// <summary>
        /// Every entity goes through the base conversion first, and the four extra types then get
        /// their own expansion. Pieces produced here are fed back through ConvertEntity, so they
        /// also receive base conversion and pass through this switch again.
        /// </summary>
        protected override void ConvertEntity(LORDERIAEntity entity)
        {

            EN_EntityType entityType = entity.EntityType;

            base.ConvertEntity(entity); 

            // Types not listed here get only the base conversion.
            switch (entityType)
            {
                case EN_EntityType.HATCH:
                    ConvertEntityHatch(entity);
                    break;
                case EN_EntityType.HATCHEX:
                    ConvertEntityHatchEx(entity);
                    break;
                case EN_EntityType.MTEXT:
                    ConvertEntityMText(entity);
                    break; 
                case EN_EntityType.TEXT:
                    ConvertEntityText(entity);
                    break;
            }
        }
        #region ConvertEntityText()

        /// <summary>
        /// Picks a font source from the style's primary font name. A name with .ttf is looked up
        /// under %windir%\Fonts. A name with .shx, or the bare name "txt", is looked up under the
        /// application's Fonts folder. A name with .font_ or .type1 is taken as a font face name.
        /// When none of these resolves, Stdfont.fnt from the application's Fonts folder is used,
        /// and if that file is missing the text is dropped without output.
        /// </summary>
        protected void ConvertEntityText(LORDERIAEntity entity)
        {
            LORDERIAText etyText = (LORDERIAText)entity;
            LORDERIAStyle style = null;
            string fontFilePath = "";
            string fontFace = "";
            string primaryFontFileName = null;

            // Style names are compared lower-cased, and the first style in the list that matches
            // wins.
            string textStyle = etyText.TextStyle.ToLower();

            ArrayList styleList = docAccessInterface.GetObjectList(EN_ListType.STYLE);

            foreach (LORDERIAStyle sty in styleList)
            {
                if (sty.StyleName.ToLower() == textStyle)
                {
                    style = sty;
                    break;
                }
            }

            //若该 LORDERIAText 无所要求之 Style, 则使用 txt.shx
            double textHeight = etyText.TextHeight;
            // widthFactor is only passed into the SHX path; the TrueType and FNT paths scale by
            // etyText.XWidthFac directly.
            double widthFactor = etyText.XWidthFac;
       
            LORDERIAPointEx newBase = new LORDERIAPointEx();

            if (style != null)
            {
                widthFactor = style.WidthFactor;
            }
            else
            {
                // With no matching style, a blank style naming txt.shx is used, so its Flag and
                // other fields keep their defaults.
                style = new LORDERIAStyle();
                style.PrimaryFontName = "txt.shx";
            }

            // isCTT marks that the requested font could not be used and the Stdfont.fnt fallback
            // is needed.
            bool isCTT = false;

            // 文字样式指定字型为系统字体(TrueType)
            if (style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
            {
                // IndexOf(...) > 0 requires at least one character before ".ttf", so a bare ".ttf"
                // name falls through to the fallback.
                fontFilePath = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\" + style.PrimaryFontName;
                if (System.IO.File.Exists(fontFilePath))
                {
                    // A null face name means the file could not be read as a font, and the text
                    // falls back to Stdfont.fnt.
                    fontFace = TTFUtil.CreateFontFaceNameFromTtfFile(fontFilePath);

                    if (fontFace == null)
                    {
                        isCTT = true;
                    }
                    else
                    {
                        primaryFontFileName = style.PrimaryFontName;
                    }
                }
                else
                {
                    isCTT = true;
                }
            }
                // 文字样式指定字型为 AutoCAD 之 "字典文字字型" (.shx)
            else if (style.PrimaryFontName.ToLower().IndexOf(".shx") > 0 || style.PrimaryFontName.ToLower() == "txt")
            {
                // For "txt" the ".shx" extension is added, so "txt" and "txt.shx" resolve to the
                // same file.
                if (style.PrimaryFontName.ToLower().IndexOf(".shx") > 0)
                {
                    fontFilePath = System.Windows.Forms.Application.StartupPath + "\\Fonts\\" + style.PrimaryFontName;
                }
                else if (style.PrimaryFontName.ToLower() == "txt")
                {
                    fontFilePath = System.Windows.Forms.Application.StartupPath + "\\Fonts\\" + style.PrimaryFontName + ".shx";
                }

                // A missing SHX file sends the text to the Stdfont.fnt fallback.
                if (!System.IO.File.Exists(fontFilePath))
                {
                    isCTT = true;
                }
                else
                {
                    primaryFontFileName = style.PrimaryFontName;
                }
            }
            else if (style.PrimaryFontName.ToLower().IndexOf(".font_") > 0 || style.PrimaryFontName.ToLower().IndexOf(".type1") > 0)
            {
                // The last six characters are cut off, which removes ".type1" or ".font_" when it
                // ends the name, e.g. "Arial.type1" gives the face "Arial". No file check is made
                // for this kind of font.
                fontFace = style.PrimaryFontName.Substring(0, style.PrimaryFontName.Length - 6);
                primaryFontFileName = style.PrimaryFontName;
            }

            // primaryFontFileName is still null when the name matched none of the known kinds,
            // e.g. an unknown extension, so that case also falls back.
            if (isCTT || primaryFontFileName == null)
            {
                isCTT = true;
                fontFilePath = System.Windows.Forms.Application.StartupPath + "\\Fonts\\Stdfont.fnt";
                if (!System.IO.File.Exists(fontFilePath))
                {
                    // Without the fallback font nothing is produced for this text.
                    return;
                }
                primaryFontFileName = "Stdfont.fnt";
            }

            // Rebuilds the face name from the TTF file and reads the style bits from the file's
            // header, so bold or italic fonts are drawn in that style.
            if (primaryFontFileName.ToLower().IndexOf(".ttf") > 0)
            {
				fontFilePath = System.Environment.GetEnvironmentVariable("windir") + "\\Fonts\\" + style.PrimaryFontName;
				fontFace = LORDERIA.TTF.TTFUtil.CreateFontFaceNameFromTtfFile(fontFilePath);
				FontStyle fontStyle = LORDERIA.TTF.TTFUtil.CreateFontStyleFromTtfFile(fontFilePath);
				TTFText text = new LORDERIA.TTF.TTFText(fontFace, fontStyle, etyText.TextString, textHeight);
				ArrayList outlines;
				// Style.Flag 4 and 8 each select a different outline method of TTFText; every
				// other value uses GetOutlines.
				if(style.Flag == 4 || style.Flag == 8)
				{
					if(style.Flag == 4)
						outlines = text.GetOutLinesAI();
					else
						outlines = text.GetOutLinesBackward();
				}					
				else
					outlines = text.GetOutlines();
				// When no outlines can be produced, the whole text is skipped.
				if (outlines == null)
				{
					return;
				}
				
				// Each outline is stretched along X only when the width factor differs from 1,
				// then turned to the text's angle. Only after that is it moved to the first
				// alignment point, so scaling and rotation are applied before the move.
				foreach (LORDERIAPolyDraw pDraw in outlines)
				{
					LORDERIAEntity entity2 = pDraw;
					if(etyText.XWidthFac != 1.0)
						entity2.SetNewScaleFac(etyText.XWidthFac, 1.0);
					entity2.SetNewAngle(etyText.RotAngle);

					newBase.X = etyText.FirstAllignPt.X;
					newBase.Y = etyText.FirstAllignPt.Y;

					// Moves the outline by the offset from the origin to the alignment point.
					entity2.SetNewPos(new LORDERIAPointEx(), newBase);
					ConvertEntityPolyDraw(entity2);
				}
            }
            else
            {
                // ".type1" is checked first; ".font_" is only searched when ".type1" is absent.
                int typeIndex = primaryFontFileName.ToLower().IndexOf(".type1");
                if (typeIndex < 0)
                {
                    typeIndex = primaryFontFileName.ToLower().IndexOf(".font_");
                }

                // typeIndex > 0 means the name has a type1 or font_ suffix after at least one
                // character, i.e. the face name taken earlier is used.
                if (typeIndex > 0)
                {
					// These faces are always built with FontStyle.Regular, since there is no file
					// to read style bits from.
					TTFText text = new LORDERIA.TTF.TTFText(fontFace, System.Drawing.FontStyle.Regular, etyText.TextString, textHeight);
					ArrayList outlines;
					if(style.Flag == 4 || style.Flag == 8)
					{
						if(style.Flag == 4)
							outlines = text.GetOutLinesAI();
						else
							outlines = text.GetOutLinesBackward();
					}					
					else
						outlines = text.GetOutlines();
					if (outlines == null)
					{
						return;
					}
				
					foreach (LORDERIAPolyDraw pDraw in outlines)
					{
						LORDERIAEntity entity2 = pDraw;
						if(etyText.XWidthFac != 1.0)
							entity2.SetNewScaleFac(etyText.XWidthFac, 1.0);
						entity2.SetNewAngle(etyText.RotAngle);

						newBase.X = etyText.FirstAllignPt.X;
						newBase.Y = etyText.FirstAllignPt.Y;

						entity2.SetNewPos(new LORDERIAPointEx(), newBase);
						ConvertEntityPolyDraw(entity2);
					}
				}
                else if (primaryFontFileName.ToLower().IndexOf(".shx") > 0 || primaryFontFileName.ToLower() == "txt")
                {
                    // Loads the SHX file and builds one shape per character, sized by the text
                    // height and the style's width factor.
                    Shx2FNTConverter shxConv = new Shx2FNTConverter();
                    shxConv.ReadSHXFile(fontFilePath);
                    ArrayList shpList = new ArrayList();
                    double xmax, ymax;
                    // Characters are laid left to right from x = 0 before any rotation or move;
                    // xmax and ymax are not used further here.
                    ExplodeSHXString(etyText.TextString, shxConv, textHeight, widthFactor, ref shpList, out xmax, out ymax);

                    if (shpList == null)
                    {
                        return;
                    }

                    // Shapes are rotated and then moved to the first alignment point; the width
                    // factor was already applied by GetShape.
                    foreach (LORDERIAShape shp in shpList)
                    {
                        shp.SetNewAngle(etyText.RotAngle); 

                        newBase.X = etyText.FirstAllignPt.X;
                        newBase.Y = etyText.FirstAllignPt.Y;

                        shp.SetNewPos(new LORDERIAPointEx(), newBase);

                        ConvertEntityShape(shp);
                    }
                }
                else if (isCTT)  // CTT或使用指定字型找不到文字字型
                {
                    // Fallback path: characters come from Stdfont.fnt.
                    FNTConverter fntConv = new FNTConverter();
                    fntConv.ReadFNTFile(fontFilePath);
                    ArrayList shpList = new ArrayList();
                    double xmax, ymax;
                    // The width is passed as 1 here, and XWidthFac is applied per shape below
                    // instead.
                    ExplodeFNTString(etyText.TextString, fntConv, textHeight, 1, shpList, out xmax, out ymax);

                    if (shpList != null)
                    {
                        foreach (LORDERIAShape shp in shpList)
                        {
                            // Bit 2 of TextGenerationFlag mirrors each shape in X and bit 4
                            // mirrors it in Y; both can apply. The flips happen while the shape is
                            // still in its local coordinates, before scaling, rotation and the
                            // move.
                            if ((etyText.TextGenerationFlag & 2) == 2)
                            {
                                FlipHorizontal(shp);
                            }
                            if ((etyText.TextGenerationFlag & 4) == 4)
                            {
                                FlipVertical(shp);
                            }

                            // Order per shape: mirror, stretch along X, rotate, then move to the
                            // alignment point.
                            if (etyText.XWidthFac != 1.0)
                                shp.SetNewScaleFac(etyText.XWidthFac, 1.0);
                            shp.SetNewAngle(etyText.RotAngle);

                            newBase.X = etyText.FirstAllignPt.X;
                            newBase.Y = etyText.FirstAllignPt.Y;

                            shp.SetNewPos(new LORDERIAPointEx(), newBase);

                            ConvertEntityShape(shp);
                        }
                    }
                }
                else
                {
                    return;
                }
            }

            return;
        }

        #endregion

        #region convertEntityMText()
        /// <summary>
        /// Runs in three passes: ExplodeMTextString splits the string into formatted runs, each run
        /// is exploded into geometry at its own origin with its bounds stored on the run, and the
        /// runs are then placed line by line and converted.
        /// </summary>
        protected void ConvertEntityMText(LORDERIAEntity entity)
        {
            ETLMText etyMText = (ETLMText)entity;
            // Each TextInfo is one run with one font, height and width; its newLine flag marks the
            // first run after a paragraph break.
            ArrayList TextInfoList = ExplodeMTextString(ref etyMText);
            ArrayList PolyDrawList = new ArrayList();

            {
                // An MText with no runs produces nothing.
                if (TextInfoList.Count == 0)
                {
                    return;
                }

                double lineWidth = 0;   //当前行最后一位位置(该行的实际长度)

                LORDERIAPointEx newBase = new LORDERIAPointEx();

                //插入点
                LORDERIAPointEx t1 = (LORDERIAPointEx)etyMText.InsertPoint.Clone();
                //旋转角(度，逆时针为正)
                double rotAngle = Math.Atan2(etyMText.DirectionY, etyMText.DirectionX) * 180 / Math.PI;
                double upperBound = 0;	//当前行的上界	如:|I|的上界	

                ArrayList currentLineList = new ArrayList(); //当前行的所有实体体
                //取得第一块文字和它的size
                //获取文字

                int i = 0;

                foreach (TextInfo t in TextInfoList)
                {
                    // SHX runs are exploded into shapes along X; their width and height come from
                    // the summed shape bounds.
                    if (t.IsSHXFont)
                    {
                        currentLineList = new ArrayList();
                        Shx2FNTConverter shxConv = t.GetSHXConverter();
                        // If one SHX run has no converter the whole MText is dropped, since no run
                        // has been converted yet at this point.
                        if (shxConv == null)
                        {
                            return;
                        }
                        double xmax, ymax;
                        ExplodeSHXString(t.text, shxConv, t.height, t.width, ref currentLineList, out xmax, out ymax);
                        t.entityList = currentLineList;
                        // SHX runs have one box for both tight and loose bounds, from (0,0) to the
                        // summed advance and the tallest shape.
                        t.tightBound = new TTFDataStructures.Boundary(0, 0, xmax, ymax);
                        t.looseBound = new TTFDataStructures.Boundary(0, 0, xmax, ymax);
                    }
                    else
                    {

                        // TrueType runs keep the outlines together with the tight box, used for
                        // line height, and the loose box, used as the advance.
                        TTFText text = new TTFText(t.GetFontFaceName(), t.GetFontStyle(), t.text, t.height);
                        // With kerning off, the loose box width stays the sum of the glyph
                        // advances, so runs placed end to end line up.
                        text.AutoKerning = false;
                        t.entityList = text.GetOutlines();
                        t.tightBound = text.GetTightBoundingBox();
                        t.looseBound = text.GetLooseBoundingBox();
                    }
                }

                //transForm...设定文本的起始位置
                int currentIndex = 0;
                double localMoveX = 0;
                double heightTemp = 0;
                double originYofFirstChar = 0;

                bool isFirstLine = true;
                // Marking the first run as a line start lets the layout loop treat index 0 like
                // any other line start.
                TextInfo newTextInfo = (TextInfo)(TextInfoList[0]);
                newTextInfo.newLine = true;
                double totalHeight = 0;
                TextInfoList[0] = newTextInfo;

                // Runs are grouped into lines; currentIndex is the first run of the line being
                // built, and upperBound and heightTemp hold the tallest tight box and nominal
                // height seen in it.
                for (i = 0; i < TextInfoList.Count; i++)
                {
                    newTextInfo = (TextInfo)(TextInfoList[i]);
                    lineWidth += newTextInfo.tightBound.xmax;

                    // A line closes at the last run or just before a run whose newLine flag is
                    // set.
                    if ((i == TextInfoList.Count - 1) || ((TextInfo)TextInfoList[i + 1]).newLine)
                    {
                        // Only the last run of the line (i) is checked here. The other
                        // runs were already folded in by the else branch on earlier iterations.
                        if (((TextInfo)TextInfoList[i]).tightBound.ymax > upperBound)
                        {
                            upperBound = ((TextInfo)TextInfoList[i]).tightBound.ymax;
                        }
                        //上一行中还有空格字符串，这一行顶着上一行画了，不是很好看
                        if (((TextInfo)TextInfoList[i]).height > heightTemp)
                        {
                            heightTemp = ((TextInfo)TextInfoList[i]).height;
                        }

                        // Only for the first line, totalHeight is lowered by the gap between the
                        // nominal height and the glyphs' top. With spacing style 1 this puts the
                        // first baseline upperBound below the insert point, so the tallest glyph
                        // touches it. The same amount is added back once the first line is done.
                        if (isFirstLine)
                        {
                            totalHeight -= (heightTemp - upperBound);
                        }

                        // The line starts left by the leading blank of its first run, so that
                        // run's ink begins at the insert point's X.
                        lineWidth = -((TextInfo)TextInfoList[currentIndex]).startOffset;

                        // Spacing style 1 spaces lines by their glyph tops. Example with
                        // SpacingFac 1, nominal height 10 and glyph top 7 on both lines: first
                        // baseline Y = insert − 7; totalHeight becomes 7·5/3 ≈ 11.67 plus the 3
                        // added back, net 11.67. Second baseline Y = insert − 11.67 − 10 = insert
                        // − 21.67.
                        if (etyMText.SpacingStyle == 1)
                        {
                            //与HotEdit 一致的算法
                            t1.X = etyMText.InsertPoint.X;
                            t1.Y = etyMText.InsertPoint.Y - totalHeight - heightTemp;
                            totalHeight += etyMText.SpacingFac * upperBound * 5 / 3;
                        }
                        else
                        {
                            // Other spacing styles use a fixed pitch of SpacingFac·TextHeight·5/3;
                            // e.g. TextHeight 10 and factor 1 give 16.67 between baselines,
                            // starting from insert − 10 plus the first-line correction.
                            t1.X = etyMText.InsertPoint.X;
                            t1.Y = etyMText.InsertPoint.Y - etyMText.TextHeight - totalHeight;
                            totalHeight += etyMText.SpacingFac * etyMText.TextHeight * 5 / 3;
                        }

                        // Runs on the line are placed end to end: each starts at insert X plus the
                        // advance so far and sits on the line's baseline Y.
                        for (int j = currentIndex; j <= i; j++)
                        {
                            newBase.X = etyMText.InsertPoint.X + lineWidth;
                            newBase.Y = t1.Y;


                            // First, translate it into new line's base point
                            foreach (LORDERIAEntity ety in ((TextInfo)TextInfoList[j]).entityList)
                            {
                                LORDERIAEntity ety1 = ety;
                                ety1.SetNewPos(new LORDERIAPointEx(), newBase);
                                // Outlines are rotated about the insert point by the angle of the
                                // direction vector, in degrees counter-clockwise: direction (1,0)
                                // gives 0 and (0,1) gives atan2(1,0) = 90.
                                if (ety1 is LORDERIAPolyDraw)
                                {
                                    ((LORDERIAPolyDraw)ety1).SetNewAngle(rotAngle, etyMText.InsertPoint);
                                    PolyDrawList.Add(ety1);
                                }
                                // Each piece goes through the full ConvertEntity path, base
                                // conversion included.
                                ConvertEntity(ety1);
                            }

                            // The advance uses the loose box, so spacing inside a run's cell is
                            // kept between runs.
                            lineWidth += ((TextInfo)TextInfoList[j]).looseBound.xmax;
                        }

                        lineWidth = 0;
                        //开始一个新行
                        if (isFirstLine)
                        {
                            isFirstLine = false;
                            // Undoes the first-line correction so later lines are measured from
                            // the real first-line pitch.
                            totalHeight += (heightTemp - upperBound);
                        }

                        // Per-line maxima are cleared and the next run becomes the start of the
                        // next line.
                        upperBound = 0;
                        heightTemp = 0;
                        currentIndex = i + 1;
                        localMoveX = 0;
                        lineWidth = 0;
                    }
                    else
                    {
                        // Runs that do not close a line only add to the line's maxima here; the
                        // closing run is added in the branch above.
                        if (((TextInfo)TextInfoList[i]).tightBound.ymax > upperBound)
                        {
                            upperBound = ((TextInfo)TextInfoList[i]).tightBound.ymax;
                        }

                        if (((TextInfo)TextInfoList[i]).height > heightTemp)
                        {
                            heightTemp = ((TextInfo)TextInfoList[i]).height;
                        }

                        if (((TextInfo)TextInfoList[i]).originY > originYofFirstChar)
                        {
                            originYofFirstChar = ((TextInfo)TextInfoList[i]).originY;
                        }
                    }
                }
            }
        }
        #endregion
        #region ConvertEntityHatch()

        /// <summary>
        /// Explodes the hatch into its boundary entities. With pattern lines, those lines are
        /// filled with the pattern; without any, only the boundary entities are converted.
        /// </summary>
        protected void ConvertEntityHatch(LORDERIAEntity entity)
        {
            LORDERIAHatch pHatch = (LORDERIAHatch)(entity);
            ArrayList entityList = pHatch.Explode();
            HatchPatternList patternList = new HatchPatternList();

            // Each pattern line is copied field by field into the Hatching library's own type.
            if (pHatch.PatternLines.Length != 0)
            {
                for (int i = 0; i < pHatch.PatternLines.Length; i++)
                {
                    HatchPatternLine pa = new HatchPatternLine();
                    pa.Angle = pHatch.PatternLines[i].Angle;
                    pa.BaseX = pHatch.PatternLines[i].BaseX;
                    pa.BaseY = pHatch.PatternLines[i].BaseY;
                    pa.OffsetX = pHatch.PatternLines[i].OffsetX;
                    pa.OffsetY = pHatch.PatternLines[i].OffsetY;
                    pa.SafetyMargin = pHatch.PatternLines[i].SafetyMargin;
                    // The margin is stored as a magnitude and its sign chooses the gap direction:
                    // 0.5 gives 0.5 OUTWARD, −0.5 gives 0.5 INWARD, and 0 gives INWARD.
                    pa.SafetyMargin = Math.Abs(pHatch.PatternLines[i].SafetyMargin);
                    if (pHatch.PatternLines[i].SafetyMargin > 0)
                    {
                        pa.BorderGapDirection = EN_BorderGapDirection.OUTWARD;
                    }
                    else
                    {
                        pa.BorderGapDirection = EN_BorderGapDirection.INWARD;
                    }
                    pa.Dashes = pHatch.PatternLines[i].Dashes;
                    pa.NoOfDashes = pHatch.PatternLines[i].NoOfDashes;
                    patternList.PatternList.Add(pa);
                }
                // FillAll returns the generated fill entities, which are converted one by one; the
                // exploded boundary itself is not converted on this path.
                Hatching.Hatch pcHatch = new Hatching.Hatch(entityList, patternList);
                ArrayList shapeList = pcHatch.FillAll();
                for (int j = 0; j < shapeList.Count; j++)
                {
                    LORDERIAEntity currentEntity = (LORDERIAEntity)(shapeList[j]);
                    ConvertEntity(currentEntity);
                }
            }
            else
            {
                // Without pattern lines the boundary entities are converted as they are.
                foreach (LORDERIAEntity currentEntity in entityList)
                {
                    ConvertEntity(currentEntity);
                }
            }
        }

        #endregion
        #region ConvertEntityHatchEx()

        /// <summary>
        /// Hands boundaries and patterns to the static LORDERIAHatchExUtil, asks it to compute the
        /// hatch, copies out the integer result, releases the native data and rebuilds lines from
        /// it. The add, compute, copy and release steps must run in this order.
        /// </summary>
        protected void ConvertEntityHatchEx(LORDERIAEntity entity)
        {
            int i;

            // 转交边界数据	
            LORDERIAHatchEx pHatchEx = (LORDERIAHatchEx)entity;
            for (i = 0; i < pHatchEx.BoundaryLorderiaList.Count; i++)
            {
                // The utility collects data across calls, so everything for this hatch is added
                // before DoHatch is called.
                LORDERIAHatchExUtil.AddLORDERIAElement((LORDERIAEntity)pHatchEx.BoundaryLorderiaList[i]);
            }

            // 转交图样数据
            for (i = 0; i < pHatchEx.PatternList.Count; i++)
            {
                LORDERIAHatchExUtil.AddHatchPattern((LORDERIAHatchExPattern)pHatchEx.PatternList[i]);
            }

            // 通知Hatch计算
            int nCalcSize = 0;
            // Returns a native buffer of nCalcSize ints, written through the ref argument.
            IntPtr constPtr = LORDERIAHatchExUtil.DoHatch(ref nCalcSize, 1000);

            // 得到结果数据
            int[] nData = new int[nCalcSize];
            // The data is copied into managed memory before DeleteHatchData releases the native
            // buffer, so nData stays valid afterwards. ClearAll then runs on the static utility
            // these boundaries and patterns were added to.
            System.Runtime.InteropServices.Marshal.Copy(constPtr, nData, 0, nCalcSize);

            // 清除计算中间数据
            LORDERIAHatchExUtil.DeleteHatchData(constPtr);
            LORDERIAHatchExUtil.ClearAll();

            // 加工hatch计算的结果数据
            if (nData.Length != 0)
            {
                // 转换成线段序列
                int i2 = 0;
                LORDERIAPointEx currPos = new LORDERIAPointEx(0.0, 0.0);
                // The data is read as triples of (command, dx, dy), with dx and dy in thousandths.
                // Position starts at (0,0) and every step is relative. Example: [40, 1000, 0, 41,
                // 0, 2000] moves to (1,0) and then draws the line (1,0)–(1,2). Triples with other
                // commands are skipped, and a trailing partial triple is ignored.
                while (i2 + 2 < nData.Length)
                {
                    // 40 only moves the pen without output.
                    if (nData[i2] == 40)
                    {
                        // 移动指令
                        double tX = nData[i2 + 1] / 1000.0;
                        double tY = nData[i2 + 2] / 1000.0;

                        currPos.X += tX;
                        currPos.Y += tY;
                    }
                    // 41 emits a line from the pen to the relative end and then moves the pen
                    // there.
                    if (nData[i2] == 41)
                    {
                        // 绘线指令			
                        double tX = nData[i2 + 1] / 1000.0;
                        double tY = nData[i2 + 2] / 1000.0;
                        LORDERIALine tmpLine = new LORDERIALine(currPos.X, currPos.Y, currPos.X + tX, currPos.Y + tY);

                        // Call DXF Convertor's method to convert current draw shapes by line seriels 
                        ConvertEntity(tmpLine);

                        currPos.X += tX;
                        currPos.Y += tY;
                    }

                    i2 += 3;
                }
            }

        }

        #endregion

        /// <summary>
        /// Lays the characters left to right starting at x = 0: each shape is moved by the summed
        /// BoundWidth of the earlier ones. Widths 3 and 4 put the second shape at x = 3 and give
        /// xmax = 7. ymax is the tallest BoundHeight. Empty text gives 0 and 0, and the result is
        /// always true.
        /// </summary>
        private bool ExplodeSHXString(
            string text, Shx2FNTConverter conv,
            double height, double width,
            ref ArrayList shpList, out double xmax, out double ymax)
        {
            xmax = 0;
            ymax = 0;

            for (int i = 0; i < text.Length; i++)
            {
                // The shape comes from the SHX converter already scaled to height and width.
                LORDERIAShape shp = conv.GetShape(text[i], height, width);
                //存储处理后的轮廓列表
                LORDERIAPointEx newBase = new LORDERIAPointEx();
                newBase.X = xmax;
                shp.SetNewPos(new LORDERIAPointEx(), newBase);
                shpList.Add(shp);
                //取右上角的字母的右上位置为边界
                xmax += shp.BoundWidth;
                // ymax keeps the largest height over all characters, not the height of the last
                // one.
                if (shp.BoundHeight > ymax)
                    ymax = shp.BoundHeight;
            }

            return true;
        }

        /// <summary>
        /// 将字符串炸开，返回折线序列
        /// text: 待炸开的字符串
        /// fnt : 文字轮廓库
        /// height: 炸开后的字符高
        /// width :
        /// polyList: 输出参数，炸开后的轮廓序列，每个字母对应一个轮廓
        /// upperRightConer: 输出参数，多行字符串时计算2个语句之间的参考点
        /// startoffset:  返回字符与原点(0,0)之间的有效空白距离，可根据需要得到
        /// originY:      返回字符与原点(0,0)之间的下边距，可根据需要得到
        /// </summary>
		private bool ExplodeTtfString(string text, Font fnt, double height, double width,
			ref ArrayList polyList, out LORDERIAPointEx upperRightConer, out double startOffset, out double originY)
		{
			// Selects the font into a display device context and reads each character's native
			// outline with the two-call GetGlyphOutline pattern. Each contour is turned into
			// points: a start point, LINETO points for straight segments and QSPLINE points for
			// quadratic segments. Characters are placed by their cell advance. All coordinates are
			// scaled so that the letter 'M' has the requested ink height.
			bool res = false;
			double jumpX = 0, jumpY = 0;
			double stretchfac = 0;

			double curPosX = 0;
			double curPosY = 0;
            startOffset = 0;
            //这个结构体用来得到字符向量信息
            TTFDataStructures.GLYPHMETRICS gm;
            gm = new TTFDataStructures.GLYPHMETRICS();

            TTFDataStructures.MAT2 mat2;
            mat2 = new TTFDataStructures.MAT2();

            //基本变换矩阵先设置为单位矩阵

            TTFDataStructures.FIXED f1;
            // FIXED values {val 1, fract 0} and {val 0, fract 0} give an identity matrix, so
            // outlines come back untransformed.
            f1.fract = 0;
            f1.val = 1;

            TTFDataStructures.FIXED f0;
            f0.fract = 0;
            f0.val = 0;


            mat2.eM11 = f1;
            mat2.eM22 = f1;
            mat2.eM12 = f0;
            mat2.eM21 = f0;

            upperRightConer = new LORDERIAPointEx();
            double beginPosX = 0;
            originY = 0;

            //得到当前显示设备的句柄
            IntPtr hdc = CreateDC("DISPLAY", null, null, IntPtr.Zero);
            // The HFONT made here must be freed with DeleteObject, which the finally block does.
            IntPtr hFont = fnt.ToHfont();
            // The previous font is kept so it can be selected back before the DC is deleted.
            IntPtr hOldFont = SelectObject(hdc, hFont);
            //第一次调用取得所要的缓冲区大小
            IntPtr pBuffer = System.IntPtr.Zero;
            try
            {
                // Only the metrics of 'M' are used here. The scale is height divided by 'M's black
                // box height: a height of 10 over a box of 1400 units gives 10/1400 per unit, so
                // every later coordinate and width uses that factor.
                GetGlyphOutline(hdc, 'M', GGO_NATIVE, out gm, 0, pBuffer, ref mat2);

                //Convert TTFs' value to 1 unit
                stretchfac = height / gm.gmBlackBoxY;

                jumpX = (jumpX - 65536) * stretchfac;
                curPosX *= stretchfac;
                jumpY *= (jumpY - 65536) * stretchfac;
                curPosY *= stretchfac;

                TTFDataStructures.ABC abcArray;
                abcArray = new TTFDataStructures.ABC();

                //逐个字符的炸开
                for (int ti = 0; ti < text.Length; ti++)
                {
                    LORDERIAEntity pe = new LORDERIAPolyDraw();
                    ArrayList pts = new ArrayList();
                    int c = text[ti];
                    // The previous character's buffer is freed first; on the first character
                    // pBuffer is still zero. The first outline call gives the byte count, the
                    // buffer is allocated to that size, and the second call fills it.
                    Marshal.FreeHGlobal(pBuffer);
                    pBuffer = System.IntPtr.Zero;
                    //第一次调用，得到大小
                    int n = (int)GetGlyphOutline(hdc, (uint)c, GGO_NATIVE, out gm, 0, pBuffer, ref mat2);

                    //分配空间
                    pBuffer = Marshal.AllocHGlobal(n);
                    //第二次调用，取得值
                    n = (int)GetGlyphOutline(hdc, (uint)c, GGO_NATIVE, out gm, (uint)n, pBuffer, ref mat2);

                    int iHeaderSize, iCurveSize, iPointSize;

                    //取得相关结构体的大小
                    iHeaderSize = Marshal.SizeOf(typeof(TTFDataStructures.TTPOLYGONHEADER));
                    // Sizes of the native structures are the step lengths used to move through the
                    // outline buffer.
                    iCurveSize = Marshal.SizeOf(typeof(TTFDataStructures.TTPOLYCURVEHEADER));
                    iPointSize = Marshal.SizeOf(typeof(TTFDataStructures.POINTFX));

                    //前一个字符为空格时，起点再后移其 A 宽度
                    if (ti > 0 && text[ti - 1] == ' ')
                    {
                        // abcArray still holds the ABC widths of the previous character, the
                        // space, because it is refreshed only below; its A width is added to the
                        // start position.
                        beginPosX += abcArray.abcA * stretchfac;
                    }
                    // ABC widths of the current character, used for the first character's offset
                    // and, on the next pass, for the space rule above.
                    GetCharABCWidths(hdc, c, c, ref abcArray);

                    //Set the base point of first letter
                    if (ti == 0)
                    {
                        // startOffset is the first character's A width in output units, i.e. the
                        // blank before its ink.
                        startOffset = abcArray.abcA * stretchfac;
                        originY = gm.gmptGlyphOrigin.y.fract * stretchfac;
                    }
                    // X sums the cell advances of all characters, and Y keeps the tallest scaled
                    // black box.
                    upperRightConer.X += gm.gmCellIncX * stretchfac;
                    upperRightConer.Y = upperRightConer.Y < gm.gmBlackBoxY * stretchfac ? gm.gmBlackBoxY * stretchfac : upperRightConer.Y;


                    int index = 0;
                    // The buffer holds consecutive contours; each starts with a polygon header
                    // whose cb field is that contour's length in bytes, header included.
                    while (index < n)
                    {
                        //得到轮廓头
                        TTFDataStructures.TTPOLYGONHEADER hdr = (TTFDataStructures.TTPOLYGONHEADER)
                            Marshal.PtrToStructure(new IntPtr(pBuffer.ToInt64() + index), typeof(TTFDataStructures.TTPOLYGONHEADER));

                        // Only the integer part of each FIXED coordinate is used; the fraction is
                        // dropped.
                        double lastx = hdr.pfxStart.x.val;
                        double lasty = hdr.pfxStart.y.val;

                        //将头起点坐标加入折线序列
                        LORDERIAPointEx pt0 = new LORDERIAPointEx();
                        pt0.X = beginPosX + lastx * stretchfac;
                        pt0.Y = lasty * stretchfac;
                        pt0.PointType = EN_PointType.POINT;
                        pts.Add(pt0);
                        // epos marks the byte where this contour ends, so the curve loop stops at
                        // the next contour's header.
                        int epos = index + hdr.cb;
                        index += iHeaderSize;
                        //循环读取轮廓内各段结构体，验证控制点是否算法不正确会使得曲线不光滑
                        while (index < epos)
                        {
                            TTFDataStructures.TTPOLYCURVEHEADER curve = (TTFDataStructures.TTPOLYCURVEHEADER)
                                Marshal.PtrToStructure(new IntPtr(pBuffer.ToInt64() + index), typeof(TTFDataStructures.TTPOLYCURVEHEADER));

                            index += iCurveSize;
                            // Each curve record is followed by cpfx points that continue from the
                            // previous point.
                            switch (curve.wType) //类型：1 直线；2 二次bazier 曲线
                            {
                                case (short)GLYPH_CURVETYPES.TT_PRIM_LINE: //polyline
                                    // Straight segments: every point is a LINETO, shifted by the
                                    // character's start X and scaled.
                                    for (int i = 0; i < curve.cpfx; i++)
                                    {
                                        LORDERIAPointEx pt = new LORDERIAPointEx();
                                        pt.X = beginPosX + ((TTFDataStructures.POINTFX)
                                            Marshal.PtrToStructure(new IntPtr(pBuffer.ToInt64() + index), typeof(TTFDataStructures.POINTFX))).x.val
                                            * stretchfac;
                                        pt.Y = ((TTFDataStructures.POINTFX)Marshal.PtrToStructure(
                                            new IntPtr(pBuffer.ToInt64() + index), typeof(TTFDataStructures.POINTFX))).y.val * stretchfac;
                                        pt.PointType = EN_PointType.LINETO;
                                        //增加收益点座标
                                        pts.Add(pt);
                                        index += iPointSize;
                                    }
                                    break;

                                case (short)GLYPH_CURVETYPES.TT_PRIM_QSPLINE: //QSpline 2次曲线
                                    // Quadratic segments: all points are marked off-curve, and the
                                    // last one is then re-marked on-curve because it ends the
                                    // spline.
                                    for (int i = 0; i < curve.cpfx; i++)
                                    {
                                        LORDERIAPointEx pt = new LORDERIAPointEx();
                                        pt.X = beginPosX + ((TTFDataStructures.POINTFX)
                                            Marshal.PtrToStructure(new IntPtr(pBuffer.ToInt64() + index), typeof(TTFDataStructures.POINTFX))).x.val
                                            * stretchfac;
                                        pt.Y = ((TTFDataStructures.POINTFX)Marshal.PtrToStructure(
                                            new IntPtr(pBuffer.ToInt64() + index), typeof(TTFDataStructures.POINTFX))).y.val * stretchfac;

                                        //!!判断是控制点还是收敛点
                                        pt.PointType = EN_PointType.OFFCURVE_QSPLINETO;

                                        pts.Add(pt);
                                        index += iPointSize;
                                    }
                                    ((LORDERIAPointEx)pts[pts.Count - 1]).PointType = EN_PointType.ONCURVE_QSPLINETO;
                                    break;

                                default:
                                    Console.WriteLine(" LOGOWriter.WriteEntityText(): curveType = " + curve.wType.ToString());
                                    break;
                            }//switch
                        }//for curves
                    }//for contours

                    ((LORDERIAPolyDraw)pe).PointList = pts;
                    polyList.Add(pe);
                    // The next character starts one scaled cell advance to the right.
                    beginPosX += gm.gmCellIncX * stretchfac;
                }//for each char

                // true only when every character was processed without an exception.
                res = true;

            } //try

            catch (Exception ee)
            {
                Console.WriteLine("LOGOWriter.WriteTtfString() : " + ee.Message);
            }
            finally
            {
                // Runs on success and on failure: frees the last glyph buffer, restores the old
                // font, deletes the DC and then the font.
                Marshal.FreeHGlobal(pBuffer);
                SelectObject(hdc, hOldFont);
                DeleteDC(hdc);
                DeleteObject(hFont);
            }
            return res;
        }

        /// <summary>
        /// 根据TTF文件得到文字风格
        /// </summary>
        /// <param name="ttfPath">ttf路径</param>
        private static System.Drawing.FontStyle CreateFontStyleFromTtfFile(string ttfPath)
        {
            try
            {
                // Reads the sfnt header directly. numTables is the big-endian 16-bit value at byte
                // 4, and the table directory starts at byte 12. Each entry is 16 bytes: tag,
                // checksum, offset, length.
                FileStream ttf = new FileStream(ttfPath, FileMode.Open);
                ttf.Position = 4;

                int n1 = ttf.ReadByte(), n2 = ttf.ReadByte(), numTable = n1 * 256 + n2;
                ttf.Position = 12;
                // After reading a 4-byte tag, seeking 12 bytes skips the rest of the entry and
                // lands on the next tag.
                while (numTable > 0)
                {
                    string ss = "";
                    for (int i = 0; i < 4; i++)
                        ss += Convert.ToChar(ttf.ReadByte());
                    if (ss == "head")
                        break;
                    else
                        ttf.Seek(12, System.IO.SeekOrigin.Current);
                    numTable--;
                }
                //显示tag为"head"的表偏移
                ttf.Seek(4, System.IO.SeekOrigin.Current);

                // The stream is past the tag; skipping the 4-byte checksum leaves it at the 32-bit
                // big-endian table offset. Example: bytes 00 00 01 2C give offset 300.
                n1 = ttf.ReadByte();
                n2 = ttf.ReadByte();
                int n3 = ttf.ReadByte();
                int n4 = ttf.ReadByte();
                //pos移到"head"表的开头位置＋的rge位置
                //参考TrueType_Reference_Manual
                ttf.Seek(n1 * 256 * 256 * 256 + n2 * 256 * 256 + n3 * 256 + n4 + 44, System.IO.SeekOrigin.Begin);

                //得到font style
                n1 = ttf.ReadByte();
                // Byte 44 of the head table holds macStyle. Its bit 0 (bold) and bit 1 (italic)
                // match FontStyle.Bold = 1 and FontStyle.Italic = 2, so the value is cast straight
                // to FontStyle.
                n2 = ttf.ReadByte();
                FontStyle fontStyle = (FontStyle)(n1 * 256 + n2);

                ttf.Close();

                return fontStyle;
            }
            catch (Exception ee)
            {
                // Any read failure gives Regular, so callers always get a usable style.
                Console.WriteLine("LOGOWriter.CreateFontStyleFromTtfFile() : " + ee.Message);
                return FontStyle.Regular;
            }
        }

        /// <summary>
        /// 根据.TTF 文件得到字体
        /// </summary>
        /// <param name="ttfPath">TTF 文件路径</param> 
        private static System.Drawing.Font CreateFontFromTtfFile(string ttfPath)
        {
            try
            {
                // The style comes from the file's head table, and the family is taken from a
                // private collection, so the font does not need to be installed.
                FontStyle fontStyle = CreateFontStyleFromTtfFile(ttfPath);

                PrivateFontCollection pfc = new PrivateFontCollection();
                pfc.AddFontFile(ttfPath);
                FontFamily ff = pfc.Families[0];

                // The font size is the family's em height in design units, so metrics come out in
                // font units.
                return new Font(ff, ff.GetEmHeight(fontStyle), fontStyle);
            }
            catch (Exception ee)
            {
                Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ee.Message);
                return null;
            }
        }

		/// <summary>
		/// 根据字体文件和指定的字体风格得到字体
		/// </summary>
		/// <param name="ttfPath">字体文件路径</param>
		/// <param name="fntStyle">字体风格</param>
		private static System.Drawing.Font CreateFontFromTtfFile(string ttfPath, FontStyle fntStyle)
		{
			try
			{  
				// Same as the overload above, but with the caller's style instead of the one
				// stored in the file.
				PrivateFontCollection pfc = new PrivateFontCollection();
				pfc.AddFontFile(ttfPath);
				FontFamily ff = pfc.Families[0];

				return new Font(ff, ff.GetEmHeight(fntStyle), fntStyle);
			}
			catch (Exception ee)
			{
				Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ee.Message);
				return null;
			}
		}

        /// <summary>
        /// Splits an MText string into runs wherever formatting changes. Plain characters build up
        /// in str, and each control code first flushes str as a TextInfo with the attributes in
        /// force, then changes them. Text at style level (isStyleStr) uses the style's font, height
        /// and width. Text inside braces or after \f uses the current overrides.
        /// </summary>
        private ArrayList ExplodeMTextString(ref ETLMText ety)
        {
            LORDERIAStyle style = null;
            string textStyle = ety.TextStyle.ToLower();

            ArrayList styleList = docAccessInterface.GetObjectList(EN_ListType.STYLE);

            // Style names are compared lower-cased, and the first match wins.
            foreach (LORDERIAStyle sty in styleList)
            {
                if (sty.StyleName.ToLower() == textStyle)
                {
                    style = sty;
                    break;
                }
            }

            // An MText whose style name is not in the STYLE list uses txt.shx at full width, as
            // single-line text does.
            if (style == null)
            {
                style = new LORDERIAStyle();
                style.PrimaryFontName = "txt.shx";
                style.WidthFactor = 1.0;
            }

            string t = ety.TextString;
            ArrayList textInfoList = new ArrayList();
            FontStyle curFntStyle = FontStyle.Regular;
            // Only a .ttf primary font has header style bits read; other fonts start as Regular.
            string ffn = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\" + style.PrimaryFontName;
            if (style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
            {
                curFntStyle = CreateFontStyleFromTtfFile(ffn);
            }

            double fontHeight;

            // A style with a fixed height overrides the entity's height; a height of 0 means none
            // is set.
            if (style.TextHeight == 0)
            {
                fontHeight = ety.TextHeight;
            }
            else
            {
                fontHeight = style.TextHeight;
            }


            // curHeight, curWidthFac, curFntName and curFntName1 are the override attributes;
            // isStyleStr starts true; charset 0 means no code-page conversion.
            string str = "";
            double curHeight = ety.TextHeight;
            double curWidthFac = style.WidthFactor;
            bool isStyleStr = true;
            bool newLineFlag = false;
            int lineNumber = 1;

            string curFntName = style.PrimaryFontName;
            FontStyle curFntName1 = curFntStyle;
            int charset = 0;
            //开始分析内容
            for (int i = 0; i < t.Length; i++)
            {
                // A backslash starts a code: the letter after it chooses the action, and the loop
                // continues past whatever the action consumed.
                if (t[i] == '\\')
                {
                    i++;
                    switch (t[i])
                    {
                        // \Fname; switches the font name to everything up to the next ';'.
                        case 'F':
                            if (str != "")
                            {
                                if (charset != 0)
                                {
                                    str = ConvertToUnicode(str, charset);
                                }
                                TextInfo textInf = new TextInfo(curFntName, curFntName1, str, curHeight, curWidthFac, newLineFlag);
                                textInfoList.Add(textInf);
                                str = "";
                                newLineFlag = false;
                            }
                            i = i + 1;
                            curFntName = "";
                            while (t[i] != ';')
                            {
                                curFntName += t[i];
                                ++i;
                            }
                            break;

                        // \Hvalue; sets the height. "0.7x" on a current height of 10 gives 7,
                        // while "2.5" sets 2.5.
                        case 'H':
                            if (str != "")
                            {
                                if (charset != 0)
                                {
                                    str = ConvertToUnicode(str, charset);
                                }
                                TextInfo textInf = new TextInfo(curFntName, curFntName1, str, curHeight, curWidthFac, newLineFlag);
                                textInfoList.Add(textInf);
                                str = "";
                                newLineFlag = false;
                            }
                            i = i + 1;
                            // heightEnd points at the ';', and setting i to it lets the loop
                            // increment step past it.
                            int heightEnd = t.IndexOf(';', i);
                            // A value with an 'x' suffix (for example "0.7x") multiplies the
                            // current height; any other value replaces it.
                            string heightStr = t.Substring(i, heightEnd - i);
                            if (heightStr.EndsWith("x"))
                                curHeight *= Convert.ToDouble(heightStr.Substring(0, heightStr.Length - 1));
                            else
                                curHeight = Convert.ToDouble(heightStr);
                            i = heightEnd;
                            break;

                        // \L turns underline on for the following runs.
                        case 'L':
                            if (str != "")
                            {
                                if (charset != 0)
                                {
                                    str = ConvertToUnicode(str, charset);
                                }
                                TextInfo textInf = new TextInfo(curFntName, curFntName1, str, curHeight, curWidthFac, newLineFlag);
                                textInfoList.Add(textInf);
                                str = "";
                                newLineFlag = false;
                            }
                            curFntName1 |= FontStyle.Underline;
                            break;

                        // \l turns underline off for the following runs.
                        case 'l':
                            if (str != "")
                            {
                                if (charset != 0)
                                {
                                    str = ConvertToUnicode(str, charset);
                                }
                                TextInfo textInf = new TextInfo(curFntName, curFntName1, str, curHeight, curWidthFac, newLineFlag);
                                textInfoList.Add(textInf);
                                str = "";
                                newLineFlag = false;
                            }
                            curFntName1 &= ~FontStyle.Underline;
                            break;

                        // \P always emits a run, even an empty one, so every paragraph ends a
                        // line. The run emitted keeps the old newLineFlag, and the flag is then
                        // set so the next run starts a new line.
                        case 'P':
                            lineNumber++;
                            if (charset != 0)
                            {
                                str = ConvertToUnicode(str, charset);
                            }
                            TextInfo newInfo;
                            if (isStyleStr)
                            {
                                newInfo = new TextInfo(style.PrimaryFontName, curFntStyle, str, fontHeight, style.WidthFactor, newLineFlag);
                            }
                            else
                            {
                                newInfo = new TextInfo(curFntName, curFntName1, str, curHeight, curWidthFac, newLineFlag);
                            }
                            newLineFlag = true;
                            textInfoList.Add(newInfo);
                            str = "";

                            break;
                        // \fname|bN|iN|cN|…; sets the font name, bold, italic and charset. Example
                        // "\fArial|b1|i0|c0|p34;" gives Arial, bold on, italic off, charset 0;
                        // everything after the charset up to ';' is skipped.
                        case 'f':
                            isStyleStr = false;
                            if (str != "")
                            {
                                if (charset != 0)
                                {
                                    str = ConvertToUnicode(str, charset);
                                }
                                TextInfo textInf = new TextInfo(curFntName, curFntName1, str, curHeight, curWidthFac, newLineFlag);
                                textInfoList.Add(textInf);
                                str = "";
                                newLineFlag = false;
                            }
                            i = i + 1;
                            curFntName = "";
                            while (t[i] != '|')
                            {
                                curFntName += t[i];
                                ++i;
                            }

                            //其他属性，若是需要，则附加

                            i += 2;
                            // i was moved from '|' past "|b" onto the bold digit.
                            if (t[i] == '1')
                                curFntName1 |= FontStyle.Bold;
                            else
                                curFntName1 &= ~FontStyle.Bold;

                            // Skips the digit, '|' and 'i' to reach the italic digit; the next
                            // step likewise reaches the first digit of the charset.
                            i += 3;
                            if (t[i] == '1')
                                curFntName1 |= FontStyle.Italic;
                            else
                                curFntName1 &= ~FontStyle.Italic;

                            i += 3;
                            int p = t.IndexOf('|', i);

                            // The charset stays in force for all later runs and controls the
                            // ConvertToUnicode calls on every flush.
                            charset = Convert.ToInt32(t.Substring(i, p - i));
                            i = p;
                            i += 2;

                            p = t.IndexOf(';', i);
                            i = p;
                            break;
                        // \{ and \} put a literal brace into the text instead of opening or
                        // closing a group.
                        case '{':
                            str += '{';
                            break;

                        case '}':
                            str += '}';
                            break;

                        // \U+XXXX adds one character given in hex, e.g. \U+0041 gives 'A'. Under a
                        // non-zero charset the escape is left in the text, so ConvertToUnicode can
                        // decode it after converting the bytes around it.
                        case 'U':
                            if (charset == 0)
                            {
                                str += (char)Convert.ToInt16(t.Substring(i + 2, 4), 16);
                            }
                            else
                            {
                                str = str + "\\U+" + t.Substring(i + 2, 4);
                            }
                            // i ends on the last hex digit, and the loop increment steps past it.
                            i = i + 5;
                            break;

                        // Any other code letter is dropped together with its backslash; characters
                        // after it stay in the text.
                        default:
                            break;
                    }
                    continue;
                }

                // '{' opens a group: pending text is flushed with style attributes, and the height
                // goes back to the style height for the group.
                if (t[i] == '{')
                {
                    isStyleStr = false;
                    if (str != "")
                    {
                        if (charset != 0)
                        {
                            str = ConvertToUnicode(str, charset);
                        }
                        TextInfo textInf = new TextInfo(style.PrimaryFontName, curFntStyle, str, fontHeight, style.WidthFactor, newLineFlag);
                        textInfoList.Add(textInf);
                        str = "";
                        newLineFlag = false;
                    }
                    curHeight = fontHeight;
                    continue;
                }
                // '}' closes a group: pending text is flushed with the group's attributes, and
                // style flags go back to the style's own.
                if (t[i] == '}')
                {
                    if (str != "")
                    {
                        if (charset != 0)
                        {
                            str = ConvertToUnicode(str, charset);
                        }
                        TextInfo textInf = new TextInfo(curFntName, curFntName1, str, curHeight, curWidthFac, newLineFlag);
                        textInfoList.Add(textInf);
                        str = "";
                        newLineFlag = false;
                    }
                    isStyleStr = true;
                    curFntName1 = curFntStyle;
                    continue;
                }
                str += t[i];
            }
            // Text after the last code is emitted with style or override attributes, depending on
            // whether a group or \f is still open.
            if (str != "")//the last str
            {
                if (isStyleStr)
                {
                    if (charset != 0)
                    {
                        str = ConvertToUnicode(str, charset);
                    }
                    TextInfo newInfo = new TextInfo(style.PrimaryFontName, curFntStyle, str, fontHeight, style.WidthFactor, newLineFlag);

                    textInfoList.Add(newInfo);

                }
                else
                {

                    if (charset != 0)
                    {
                        str = ConvertToUnicode(str, charset);
                    }
                    TextInfo curTxF = new TextInfo(curFntName, curFntName1, str, curHeight, curWidthFac, newLineFlag);
                    textInfoList.Add(curTxF);
                }
            }

            return textInfoList;
        }

        /// <summary>
        /// 将编码转换为Unicode
        /// </summary>
        /// <param name="text">原文</param>
        /// <param name="charset">来自dxf的编码类型</param>
        private string ConvertToUnicode(string text, int charset)
        {
            // The low byte of each char is taken as a byte in the code page for charset and
            // decoded to UTF-16. Embedded \U+XXXX escapes are replaced by their hex character, and
            // the text between them is converted piece by piece. Example: "ab\U+0041cd" gives
            // convert("ab") + 'A' + convert("cd").
            string strTmp = "";
            int begin = 0;
            int p;

            p = text.IndexOf("\\U+", begin);

            if (p < 0)
            {
                //转换为unicode
                //获取小于p范围以前的字符
                int cnt = text.Length;
                byte[] bts = new byte[cnt];
                for (int j = 0; j < cnt; j++)
                {
                    // Only the low byte of each char is kept, so str must hold one code-page byte
                    // per char.
                    bts[j] = (byte)text[begin + j];
                }

                // "UTF-16" is little-endian in .NET, so each output pair is read as low byte then
                // high byte.
                byte[] bts2 = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(LORDERIA.TTF.TTFUtil.CharSet2CodePage(charset)),
                                       System.Text.Encoding.GetEncoding("UTF-16"), bts);
                for (int j = 0; j < bts2.Length; j += 2)
                {
                    strTmp += (char)(bts2[j + 1] * 256 + bts2[j]);
                }
            }
            else
            {
                for (; p >= 0; p = text.IndexOf("\\U+", p + 1))
                {
                    //转换为unicode
                    //获取小于p范围以前的字符
                    int cnt = p - begin;
                    byte[] bts = new byte[cnt];
                    for (int j = 0; j < cnt; j++)
                    {
                        bts[j] = (byte)text[begin + j];
                    }

                    byte[] bts2 = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(LORDERIA.TTF.TTFUtil.CharSet2CodePage(charset)),
                        System.Text.Encoding.GetEncoding("UTF-16"), bts);
                    for (int j = 0; j < bts2.Length; j += 2)
                    {
                        strTmp += (char)(bts2[j + 1] * 256 + bts2[j]);
                    }

                    // An escape is always seven characters, backslash, 'U', '+' and four hex
                    // digits, so the next segment begins at p + 7.
                    strTmp += (char)Convert.ToInt16(text.Substring(p + 3, 4), 16);
                    begin = p + 7;
                }

                //转换最后一个\U+之后的字符
                if (begin < text.Length)
                {
                    int cnt = text.Length - begin;
                    byte[] bts = new byte[cnt];
                    for (int j = 0; j < cnt; j++)
                    {
                        bts[j] = (byte)text[begin + j];
                    }

                    byte[] bts2 = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(LORDERIA.TTF.TTFUtil.CharSet2CodePage(charset)),
                        System.Text.Encoding.GetEncoding("UTF-16"), bts);
                    for (int j = 0; j < bts2.Length; j += 2)
                    {
                        strTmp += (char)(bts2[j + 1] * 256 + bts2[j]);
                    }
                }
            }
            return strTmp;
        }

        /// <summary>
        /// Works like ExplodeSHXString but uses FNT shapes: characters are placed left to right by
        /// summed BoundWidth, and ymax is the tallest shape. The same newBase object is reused for
        /// each shape.
        /// </summary>
        private void ExplodeFNTString(string text, FNTConverter fntConv, double height, double width, ArrayList shpList, out double xmax, out double ymax)
        {
            xmax = 0;
            ymax = 0;

            LORDERIAPointEx beginPoint = new LORDERIAPointEx(0, 0);
            LORDERIAPointEx newBase = new LORDERIAPointEx(0, 0);
            for (int i = 0; i < text.Length; i++)
            {
                LORDERIAShape shp = fntConv.GetShape(text[i], height, width);
                //存储处理后的轮廓列表
                newBase.X = xmax;
                shp.SetNewPos(beginPoint, newBase);
                shpList.Add(shp);
                //取右上角的字母的右上位置为边界
                xmax += shp.BoundWidth;
                if (shp.BoundHeight > ymax)
                    ymax = shp.BoundHeight;
            }
        }

        /// <summary>
        /// Mirrors the outline across the Y axis by negating every point's X.
        /// </summary>
        private void FlipHorizontal(LORDERIAPolyDraw polyDraw)
        {
            ArrayList pList = polyDraw.PointList;
            foreach (LORDERIAPointEx pt in pList)
            {
                pt.X = -pt.X;
            }
        }

        /// <summary>
        /// Mirrors a shape across the Y axis; only line and arc members are changed, and other
        /// entity types are left as they are.
        /// </summary>
        private void FlipHorizontal(LORDERIAShape shp)
        {
            ArrayList eList = shp.ShapeEntityList;
            foreach (LORDERIAEntity ety in eList)
            {
                if (ety.EntityType == EN_EntityType.LINE)
                {
                    LORDERIALine line = (LORDERIALine)ety;
                    line.StartPoint.X = -line.StartPoint.X;
                    line.EndPoint.X = -line.EndPoint.X;
                }
                else if (ety.EntityType == EN_EntityType.ARC)
                {
                    LORDERIAArc arc = (LORDERIAArc)ety;
                    arc.CenterPoint.X = -arc.CenterPoint.X;
                    // An arc's angles map θ → π − θ and start and end swap, so it keeps its
                    // counter-clockwise sweep. Example: 0 to π/2 becomes π/2 to π.
                    double t = Math.PI - arc.StartParam;
                    arc.StartParam = Math.PI - arc.EndParam;
                    arc.EndParam = t;
                }
            }
        }

        /// <summary>
        /// Mirrors the outline across the X axis by negating every point's Y.
        /// </summary>
        private void FlipVertical(LORDERIAPolyDraw polyDraw)
        {
            ArrayList pList = polyDraw.PointList;
            foreach (LORDERIAPointEx pt in pList)
            {
                pt.Y = -pt.Y;
            }
        }

        /// <summary>
        /// Mirrors a shape across the X axis; only line and arc members are changed.
        /// </summary>
        private void FlipVertical(LORDERIAShape shp)
        {
            ArrayList eList = shp.ShapeEntityList;
            foreach (LORDERIAEntity ety in eList)
            {
                if (ety.EntityType == EN_EntityType.LINE)
                {
                    LORDERIALine line = (LORDERIALine)ety;
                    line.StartPoint.Y = -line.StartPoint.Y;
                    line.EndPoint.Y = -line.EndPoint.Y;
                }
                else if (ety.EntityType == EN_EntityType.ARC)
                {
                    LORDERIAArc arc = (LORDERIAArc)ety;
                    arc.CenterPoint.Y = -arc.CenterPoint.Y;
                    // An arc's angles map θ → −θ and start and end swap, keeping the
                    // counter-clockwise sweep. Example: 0 to π/2 becomes −π/2 to 0.
                    double t = -arc.StartParam;
                    arc.StartParam = -arc.EndParam;
                    arc.EndParam = t;
                }
            }
        }



    }
}
