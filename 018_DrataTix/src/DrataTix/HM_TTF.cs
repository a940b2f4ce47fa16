/*
 * Turns the text settings held by an HM_Text2D into a flat list of outline points and writes them
 * into its Vertices and Vertices_Vision lists. The public Do_TTF_Hatch and Do_TTF_Hatch2 entry
 * points first apply the custom spacing template. They then pick a generator by font style and
 * layout: TrueType outlines come from HM_Text2D.RefreshTextPoints, SHX outlines from two
 * Shx2FNTConverter instances (one for codes below 128, one for multibyte codes), and dot-matrix
 * text subdivides SHX segments into closely spaced points. Line layout either sets the whole
 * string at once or spreads per-character outlines to a fixed width, while arc layout builds one
 * outline per character and rotates each onto a circle centered at the origin. The entry points
 * then scale the result about its lower-left corner, rotate it by the text angle (except in
 * Do_TTF_Hatch2) and move it to the text's position, so the generators only ever work in a local
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OblaTia.Interface;
using Lorderia.Framework.Shapes;
using System.Drawing;
using Lorderia.Framework.Util;
using System.Windows.Forms;

namespace DrataTix
{
    /// <summary>
    /// Apart from the view reference and the pen position, every value lives in locals or in the
    /// HM_Text2D passed by ref, whose TTF info, text properties and vertex lists the entry points
    /// rewrite.
    /// </summary>
    public class HM_TTF
    {
        /// <summary>
        /// View handed in by the constructor and kept for the lifetime of this object.
        /// </summary>
        UserControl_ZoomView m_view;
        /// <summary>
        /// Pen position advanced by LoadLogoFrom as it walks move and draw records; it persists
        /// between calls, so ResetCurrCoord must zero it before a new sequence of relative moves.
        /// </summary>
        private double CurrX = 0.0;//用于打点生成字体
        private double CurrY = 0.0;
        /// <summary>
        /// Only stores the view; the pen starts at (0, 0) from the field initializers.
        /// </summary>
        public  HM_TTF(UserControl_ZoomView _view)
        {
            m_view = _view;
        }

        /// <summary>
        /// 平光
        /// </summary>
        /// <param name="theText2D"></param>
        /// <param name="szText"></param>
        /// <param name="xCoord"></param>
        /// <param name="yCoord"></param>
        /// <returns></returns>
        public bool Do_TTF_Hatch(ref HM_Text2D theText2D, String szText, float xCoord, float yCoord)
        {
            // Seeds the current point from the stored curPointPosition before any outline is
            // built; the arc branch later uses that same position as the final location of the arc
            // center.
            theText2D.setCurrentPoint (new PointF(theText2D.getTTFInfo().curPointPosition.X,theText2D.getTTFInfo().curPointPosition.Y));
            szText = szText.Replace("\r", "");
            List<LorderiaPoint> listPointF = null;
            // A scale of zero, below zero or infinite falls back to 1, so the scaling step below
            // never collapses or blows up the outline; the cleaned values are also stored back
            // with setScaleXY.
            double scaleX = theText2D.getTTFInfo().scaleX;
            double scaleY = theText2D.getTTFInfo().scaleY;
            if (scaleX <= 0||double.IsInfinity(scaleX))
            {
                scaleX = 1;
            }
            if (scaleY <= 0||double.IsInfinity(scaleY))
            {
                scaleY = 1;
            }

            // Must run before the outline generators, because they all read strEdit from the TTF
            // info and customeString rewrites that string when a spacing template is active.
            customeString(ref theText2D);
            theText2D.setScaleXY(scaleX, scaleY);
            listPointF = new List<LorderiaPoint>();

            // Chooses the generator from font style and layout. A style matching none of the three
            // branches adds no points and so ends at the empty check below with false. The
            // TrueType branch has no failure return of its own; only the SHX readers stop early,
            // when a font file cannot be loaded.
            if (theText2D.getTTFInfo().selectFontStyle == SelectFontStyle.TTF)
            {
                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    // In the normal, non-fixed-width case ttfFontLine replaces listPointF with the
                    // list returned by RefreshTextPoints rather than filling it, which is why the
                    // list is passed by ref.
                    ttfFontLine(ref theText2D, ref listPointF, scaleX);
                }
                else
                {
                    // Arc layout takes no scaleX here; fitting to a width only happens in line
                    // layout.
                    ttfFontArc(ref theText2D, ref listPointF);
                }
            }
            else if (theText2D.getTTFInfo().selectFontStyle == SelectFontStyle.SHX)
            {
                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    if (!shxFontLine(ref theText2D, ref listPointF, scaleX))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!shxFontArc(theText2D, ref listPointF))
                    {
                        return false;
                    }
                }
            }
            else if (theText2D.getTTFInfo().selectFontStyle == SelectFontStyle.DotMatrix)
            {

                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    // Dot-matrix text reuses the SHX line outline, which holds start and end
                    // points in pairs, so OpenPointList[i + 1] exists for every even i; each pair
                    // is then broken into short steps by resolvePoint.
                    List<LorderiaPoint> OpenPointList = new List<LorderiaPoint>();
                    if (!shxFontLine(ref theText2D, ref OpenPointList, scaleX))
                    {
                        return false;
                    }
                    for (int i = 0; i < OpenPointList.Count; i += 2)
                    {
                        resolvePoint(OpenPointList[i], OpenPointList[i + 1], ref listPointF);
                    }
                }
                else
                {
                    // Same subdivision for arc layout; translationAndRotateTextArc moves points in
                    // place and keeps their order, so the start/end pairs still line up.
                    List<LorderiaPoint> OpenPointList = new List<LorderiaPoint>();
                    if (!shxFontArc(theText2D, ref OpenPointList))
                    {
                        return false;
                    }
                    for (int i = 0; i < OpenPointList.Count; i += 2)
                    {
                        resolvePoint(OpenPointList[i], OpenPointList[i + 1], ref listPointF);
                    }
                }
            }

            //返回空
            if (listPointF.Count == 0)
            {
                return false;
            }

            //找出包围减
            PointF entityLowerLeftPt = new PointF();
            PointF entityUpperRightPt = new PointF();
            // findExtents reads element 0, so it must only be reached with a non-empty list, which
            // the check above guarantees.
            findExtents(ref entityLowerLeftPt, ref entityUpperRightPt, listPointF);

            for (int i = 0; i < listPointF.Count; i++)
            {
                // Scales about the lower-left corner so that corner stays fixed: with corner (2,
                // 3), scaleX 2 and a point at X = 5, the new X is 2 + (5 - 2) * 2 = 8.
                listPointF[i].X = (float)(entityLowerLeftPt.X + (listPointF[i].X - entityLowerLeftPt.X) * scaleX);
                listPointF[i].Y = (float)(entityLowerLeftPt.Y + (listPointF[i].Y - entityLowerLeftPt.Y) * scaleY);
            }

            PointF entityThanProperty = new PointF();
            // Where the local origin lands under the same scaling. Arc outlines are laid out
            // around a circle centered at (0, 0), so this is the scaled arc center: with corner
            // (2, 3) and scale 2 it is (2 - 4, 3 - 6) = (-2, -3).
            entityThanProperty.X = (float)(entityLowerLeftPt.X + (0 - entityLowerLeftPt.X) * scaleX);
            entityThanProperty.Y = (float)(entityLowerLeftPt.Y + (0 - entityLowerLeftPt.Y) * scaleY);

            // A zero angle skips rotation entirely. Line text pivots on the lower-left corner,
            // which scaling left in place; arc text pivots on the scaled arc center so the arc
            // turns about its own middle.
            if (theText2D.Angle != 0)
            {
                double dAngle = theText2D.Angle;
                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    for ( int i = 0; i < listPointF.Count; i++)
                    {
                        // A fresh point per vertex, because Rotate writes into newPoint's fields
                        // and the list slot then takes that object.
                        LorderiaPoint newPoint = new LorderiaPoint();
                        Rotate(ref newPoint,
                                   listPointF[i],
                                   entityLowerLeftPt,
                                   dAngle);

                        listPointF[i] = newPoint;
                    }
                }
                else
                {
                    for (int i = 0; i < listPointF.Count; i++)
                    {
                        LorderiaPoint newPoint = new LorderiaPoint();
                        Rotate(ref newPoint,
                                   listPointF[i],
                                   entityThanProperty,
                                   dAngle);

                        listPointF[i] = newPoint;
                    }
                }
            }
            if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
            {
                // Rotation moves the bounding box, so the extents are measured again before
                // placement.
                findExtents(ref entityLowerLeftPt, ref entityUpperRightPt, listPointF);

                double offsetX = 0.0;
                double offsetY = 0.0;

                // Moves the lower-left corner of the final box onto the text's X, Y: with corner
                // (-1, 4) and X = 10, Y = 0 every point shifts by (11, -4).
                offsetX = theText2D.X;
                offsetY = theText2D.Y;

                for (int i = 0; i < listPointF.Count;i++ )
                {
                    listPointF[i].X = (float)(listPointF[i].X + (offsetX - entityLowerLeftPt.X));
                    listPointF[i].Y = (float)(listPointF[i].Y + (offsetY - entityLowerLeftPt.Y));
                }
            }
            else
            {
                double offsetX = 0.0;
                double offsetY = 0.0;

                // Arc text is placed by its center instead of its box: the scaled arc center is
                // moved onto curPointPosition.
                offsetX = -entityThanProperty.X + theText2D.ttfInfo.curPointPosition.X;
                offsetY = -entityThanProperty.Y + theText2D.ttfInfo.curPointPosition.Y;

                for (int i = 0; i < listPointF.Count; i++)
                {
                    listPointF[i].X = (float)(listPointF[i].X + offsetX);
                    listPointF[i].Y = (float)(listPointF[i].Y + offsetY);
                }
            }

            //Set the new points to theText2D
            theText2D.Vertices.Clear();
            theText2D.Vertices_Vision.Clear();
            for (int i = 0; i < listPointF.Count;i++ )
            {
                theText2D.Vertices.Add(new LorderiaPoint(listPointF[i].X, listPointF[i].Y));
                theText2D.Vertices_Vision.Add(new LorderiaPoint(listPointF[i].X, listPointF[i].Y));
            }

            if (listPointF != null)
            {
                // Requests a collection of the generation holding the temporary list and of every
                // younger generation.
                GC.Collect(GC.GetGeneration(listPointF));
            }
            // Last step, run only after both vertex lists hold the new points.
            theText2D.refreshProperty();
            return true;
        }
        /// <summary>
        /// 视觉刻字
        /// </summary>
        /// <param name="theText2D"></param>
        /// <param name="szText"></param>
        /// <param name="xCoord"></param>
        /// <param name="yCoord"></param>
        /// <returns></returns>
        public bool Do_TTF_Hatch2(ref HM_Text2D theText2D, String szText, float xCoord, float yCoord)
        {
            // Same pipeline as Do_TTF_Hatch, except that no rotation step follows the scaling, so
            // theText2D.Angle is not applied to these vertices.
            theText2D.setCurrentPoint(new PointF(theText2D.getTTFInfo().curPointPosition.X, theText2D.getTTFInfo().curPointPosition.Y));
            szText = szText.Replace("\r", "");
            List<LorderiaPoint> listPointF = null;
            double scaleX = theText2D.getTTFInfo().scaleX;
            double scaleY = theText2D.getTTFInfo().scaleY;
            if (scaleX <= 0 || double.IsInfinity(scaleX))
            {
                scaleX = 1;
            }
            if (scaleY <= 0 || double.IsInfinity(scaleY))
            {
                scaleY = 1;
            }

            customeString(ref theText2D);
            theText2D.setScaleXY(scaleX, scaleY);
            listPointF = new List<LorderiaPoint>();
            

            if (theText2D.getTTFInfo().selectFontStyle == SelectFontStyle.TTF)
            {
                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    ttfFontLine(ref theText2D, ref listPointF, scaleX);
                }
                else
                {
                    ttfFontArc(ref theText2D, ref listPointF);
                }
            }
            else if (theText2D.getTTFInfo().selectFontStyle == SelectFontStyle.SHX)
            {
                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    if (!shxFontLine(ref theText2D, ref listPointF, scaleX))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!shxFontArc(theText2D, ref listPointF))
                    {
                        return false;
                    }
                }
            }
            else if (theText2D.getTTFInfo().selectFontStyle == SelectFontStyle.DotMatrix)
            {

                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    List<LorderiaPoint> OpenPointList = new List<LorderiaPoint>();
                    if (!shxFontLine(ref theText2D, ref OpenPointList, scaleX))
                    {
                        return false;
                    }
                    for (int i = 0; i < OpenPointList.Count; i += 2)
                    {
                        resolvePoint(OpenPointList[i], OpenPointList[i + 1], ref listPointF);
                    }
                }
                else
                {
                    List<LorderiaPoint> OpenPointList = new List<LorderiaPoint>();
                    if (!shxFontArc(theText2D, ref OpenPointList))
                    {
                        return false;
                    }
                    for (int i = 0; i < OpenPointList.Count; i += 2)
                    {
                        resolvePoint(OpenPointList[i], OpenPointList[i + 1], ref listPointF);
                    }
                }
            }

            //返回空
            if(listPointF.Count == 0)
            {
                return false;
            }

            //找出包围减
            PointF entityLowerLeftPt = new PointF();
            PointF entityUpperRightPt = new PointF();
            findExtents(ref entityLowerLeftPt, ref entityUpperRightPt, listPointF);

            for (int i = 0; i < listPointF.Count; i++)
            {
                listPointF[i].X = (float)(entityLowerLeftPt.X + (listPointF[i].X - entityLowerLeftPt.X) * scaleX);
                listPointF[i].Y = (float)(entityLowerLeftPt.Y + (listPointF[i].Y - entityLowerLeftPt.Y) * scaleY);
            }

            PointF entityThanProperty = new PointF();
            entityThanProperty.X = (float)(entityLowerLeftPt.X + (0 - entityLowerLeftPt.X) * scaleX);
            entityThanProperty.Y = (float)(entityLowerLeftPt.Y + (0 - entityLowerLeftPt.Y) * scaleY);

            // Without rotation the scaled box keeps its lower-left corner, so the second
            // findExtents returns that same corner and line text is placed by it.
            if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
            {
                findExtents(ref entityLowerLeftPt, ref entityUpperRightPt, listPointF);

                double offsetX = 0.0;
                double offsetY = 0.0;

                offsetX = theText2D.X;
                offsetY = theText2D.Y;

                for (int i = 0; i < listPointF.Count; i++)
                {
                    listPointF[i].X = (float)(listPointF[i].X + (offsetX - entityLowerLeftPt.X));
                    listPointF[i].Y = (float)(listPointF[i].Y + (offsetY - entityLowerLeftPt.Y));
                }
            }
            else
            {
                double offsetX = 0.0;
                double offsetY = 0.0;

                offsetX = -entityThanProperty.X + theText2D.ttfInfo.curPointPosition.X;
                offsetY = -entityThanProperty.Y + theText2D.ttfInfo.curPointPosition.Y;

                for (int i = 0; (listPointF != null) && (i < listPointF.Count); i++)
                {
                    listPointF[i].X = (float)(listPointF[i].X + offsetX);
                    listPointF[i].Y = (float)(listPointF[i].Y + offsetY);
                }
            }

            //Set the new points to theText2D
            theText2D.Vertices.Clear();
            theText2D.Vertices_Vision.Clear();
            for (int i = 0; i < listPointF.Count; i++)
            {
                theText2D.Vertices.Add(new LorderiaPoint(listPointF[i].X, listPointF[i].Y));
                theText2D.Vertices_Vision.Add(new LorderiaPoint(listPointF[i].X, listPointF[i].Y));
            }

            if (listPointF != null)
            {
                GC.Collect(GC.GetGeneration(listPointF));
            }
            theText2D.refreshProperty();
            return true;
        }

        /// <summary>
        /// 平光吸盘（旋转中心）
        /// </summary>
        /// <param name="theText2D"></param>
        /// <param name="szText"></param>
        /// <param name="xCoord"></param>
        /// <param name="yCoord"></param>
        /// <param name="ptRefrence"></param>
        /// <returns></returns>
        public bool Do_TTF_Hatch(ref HM_Text2D theText2D, String szText, float xCoord, float yCoord, PointF ptRefrence)
        {
            // Runs the same pipeline as the four-argument Do_TTF_Hatch, rotation step included:
            // customize the string, build the outline, scale about the lower-left corner, rotate
            // by the text angle, place, then copy into both vertex lists.
            theText2D.setCurrentPoint(new PointF(theText2D.getTTFInfo().curPointPosition.X, theText2D.getTTFInfo().curPointPosition.Y));
            szText = szText.Replace("\r", "");
            List<LorderiaPoint> listPointF = null;
            double scaleX = theText2D.getTTFInfo().scaleX;
            double scaleY = theText2D.getTTFInfo().scaleY;
            if (scaleX <= 0 || double.IsInfinity(scaleX))
            {
                scaleX = 1;
            }
            if (scaleY <= 0 || double.IsInfinity(scaleY))
            {
                scaleY = 1;
            }

            customeString(ref theText2D);
            theText2D.setScaleXY(scaleX, scaleY);
            listPointF = new List<LorderiaPoint>();

            if (theText2D.getTTFInfo().selectFontStyle == SelectFontStyle.TTF)
            {
                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    ttfFontLine(ref theText2D, ref listPointF, scaleX);
                }
                else
                {
                    ttfFontArc(ref theText2D, ref listPointF);
                }
            }
            else if (theText2D.getTTFInfo().selectFontStyle == SelectFontStyle.SHX)
            {
                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    if (!shxFontLine(ref theText2D, ref listPointF, scaleX))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!shxFontArc(theText2D, ref listPointF))
                    {
                        return false;
                    }
                }
            }
            else if (theText2D.getTTFInfo().selectFontStyle == SelectFontStyle.DotMatrix)
            {

                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    List<LorderiaPoint> OpenPointList = new List<LorderiaPoint>();
                    if (!shxFontLine(ref theText2D, ref OpenPointList, scaleX))
                    {
                        return false;
                    }
                    for (int i = 0; i < OpenPointList.Count; i += 2)
                    {
                        resolvePoint(OpenPointList[i], OpenPointList[i + 1], ref listPointF);
                    }
                }
                else
                {
                    List<LorderiaPoint> OpenPointList = new List<LorderiaPoint>();
                    if (!shxFontArc(theText2D, ref OpenPointList))
                    {
                        return false;
                    }
                    for (int i = 0; i < OpenPointList.Count; i += 2)
                    {
                        resolvePoint(OpenPointList[i], OpenPointList[i + 1], ref listPointF);
                    }
                }
            }

            //返回空
            if (listPointF.Count == 0)
            {
                return false;
            }

            //找出包围减
            PointF entityLowerLeftPt = new PointF();
            PointF entityUpperRightPt = new PointF();
            findExtents(ref entityLowerLeftPt, ref entityUpperRightPt, listPointF);

            for (int i = 0; i < listPointF.Count; i++)
            {
                listPointF[i].X = (float)(entityLowerLeftPt.X + (listPointF[i].X - entityLowerLeftPt.X) * scaleX);
                listPointF[i].Y = (float)(entityLowerLeftPt.Y + (listPointF[i].Y - entityLowerLeftPt.Y) * scaleY);
            }

            PointF entityThanProperty = new PointF();
            entityThanProperty.X = (float)(entityLowerLeftPt.X + (0 - entityLowerLeftPt.X) * scaleX);
            entityThanProperty.Y = (float)(entityLowerLeftPt.Y + (0 - entityLowerLeftPt.Y) * scaleY);

            if (theText2D.Angle != 0)
            {
                double dAngle = theText2D.Angle;
                if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
                {
                    for (int i = 0; i < listPointF.Count; i++)
                    {
                        LorderiaPoint newPoint = new LorderiaPoint();
                        Rotate(ref newPoint,
                                   listPointF[i],
                                   entityLowerLeftPt,
                                   dAngle);

                        listPointF[i] = newPoint;
                    }
                }
                else
                {
                    for (int i = 0; i < listPointF.Count; i++)
                    {
                        LorderiaPoint newPoint = new LorderiaPoint();
                        Rotate(ref newPoint,
                                   listPointF[i],
                                   entityThanProperty,
                                   dAngle);

                        listPointF[i] = newPoint;
                    }
                }
            }
            if (theText2D.getTTFInfo().m_alignType == AlignTextType.Liner)
            {
                findExtents(ref entityLowerLeftPt, ref entityUpperRightPt, listPointF);

                double offsetX = 0.0;
                double offsetY = 0.0;

                offsetX = theText2D.X;
                offsetY = theText2D.Y;

                for (int i = 0; i < listPointF.Count; i++)
                {
                    listPointF[i].X = (float)(listPointF[i].X + (offsetX - entityLowerLeftPt.X));
                    listPointF[i].Y = (float)(listPointF[i].Y + (offsetY - entityLowerLeftPt.Y));
                }
            }
            else
            {
                double offsetX = 0.0;
                double offsetY = 0.0;

                offsetX = -entityThanProperty.X + theText2D.ttfInfo.curPointPosition.X;
                offsetY = -entityThanProperty.Y + theText2D.ttfInfo.curPointPosition.Y;

                for (int i = 0; i < listPointF.Count; i++)
                {
                    listPointF[i].X = (float)(listPointF[i].X + offsetX);
                    listPointF[i].Y = (float)(listPointF[i].Y + offsetY);
                }
            }

            //Set the new points to theText2D
            theText2D.Vertices.Clear();
            theText2D.Vertices_Vision.Clear();
            for (int i = 0; i < listPointF.Count; i++)
            {
                theText2D.Vertices.Add(new LorderiaPoint(listPointF[i].X, listPointF[i].Y));
                theText2D.Vertices_Vision.Add(new LorderiaPoint(listPointF[i].X, listPointF[i].Y));
            }

            if (listPointF != null)
            {
                GC.Collect(GC.GetGeneration(listPointF));
            }
            theText2D.refreshProperty();
            return true;
        }

        /// <summary>
        /// Loads the English and Chinese SHX files named in the TTF info from the shxFonts folder
        /// under the application base directory, e.g. shxFonts\EN\ plus selectENFont plus .SHX.
        /// Because of the short-circuit, a failed English read skips the Chinese read; either
        /// failure shows a message box and returns false.
        /// </summary>
        private bool initializeShxFont(HM_Text2D theText2D,ref LORDERIA.Text.Shx2Fnt.Shx2FNTConverter shxFontEN,ref LORDERIA.Text.Shx2Fnt.Shx2FNTConverter shxFontCH)
        {
            string strShxFolderPath = AppDomain.CurrentDomain.BaseDirectory + @"shxFonts\";
            string pathEN = strShxFolderPath + @"EN\" + theText2D.getTTFInfo().selectENFont + ".SHX";
            string pathCH = strShxFolderPath + @"CH\" + theText2D.getTTFInfo().selectCHFont + ".SHX";
            float charHeight = theText2D.getTTFInfo().fontSize;
            if (!shxFontEN.ReadSHXFile(pathEN) || !shxFontCH.ReadSHXFile(pathCH))
            {
                MessageBox.Show(ZoomCtrlResource._28);
                return false;
            }
            //用文字高度获得字体
            shxFontEN.GetShape(100, charHeight, 1);
            // The shapes returned by these three calls are discarded; callers fetch every glyph
            // again themselves.
            shxFontEN.GetShape(103, charHeight, 1);
            shxFontCH.GetShape(46323, charHeight, 1);
            return true;
        }
        /// <summary>
        /// Lays out SHX text as one continuous block of line segments, appending each segment's
        /// start and end point to outLinePointList, and records in charPointCount how many points
        /// each glyph produced. Glyphs run left to right from (0, 0) and each newline moves the
        /// baseline down.
        /// </summary>
        private bool shxFontOutLine(HM_Text2D theText2D, ref List<LorderiaPoint> outLinePointList)
        {
            string strEditText = theText2D.getTTFInfo().strEdit.Replace("\r", "");
            // Starts a new per-glyph count list; a glyph with no line entities, or a character
            // with no shape, gets no entry, so its indexes can fall behind the character indexes.
            theText2D.charPointCount = new List<int>();
            LORDERIA.Text.Shx2Fnt.Shx2FNTConverter shxFontEN = new LORDERIA.Text.Shx2Fnt.Shx2FNTConverter();
            LORDERIA.Text.Shx2Fnt.Shx2FNTConverter shxFontCH = new LORDERIA.Text.Shx2Fnt.Shx2FNTConverter();
            if(!initializeShxFont( theText2D, ref shxFontEN,ref shxFontCH))
            {
                return false;
            }

            float charHeight = theText2D.getTTFInfo().fontSize;
            float charGap = theText2D.getTTFInfo().charGap;
            float lineSpace = theText2D.getTTFInfo().lineSpace;
            double offsetX = 0.0;//上个笔画x坐标
            double offsetY = 0.0;
            double offsetYReal = 0.0;
            
            for(int i = 0;i<strEditText.Length;i++)
            {
                LORDERIA.ObjectLibrary.LORDERIAShape m_shape = null;
                // Codes below 128 go straight to the English font.
                if (strEditText[i] < 128)
                {
                    m_shape = shxFontEN.GetShape(strEditText[i], charHeight, 1);
                }
                else
                {
                    // Other characters are encoded with Encoding.Default; a two-byte result is
                    // joined as high byte then low byte, e.g. bytes 0xB0 and 0xA1 give the hex
                    // string b0a1, which is 45217, and that code is looked up in the Chinese font.
                    byte[] charBytes = Encoding.Default.GetBytes(strEditText[i].ToString());
                    int charCode;
                    if (charBytes.Length == 2)
                    {
                        int highByte = charBytes[0];
                        int lowByte = charBytes[1];
                        String highHex = Convert.ToString(highByte, 16);
                        String lowHex = Convert.ToString(lowByte, 16);
                        String codeHex = highHex + lowHex;
                        charCode = Convert.ToInt32(codeHex, 16);
                    }
                    else
                    {
                        charCode = charBytes[0];
                    }
                    m_shape = shxFontCH.GetShape(charCode, charHeight, 1);
                }
                // A character with no shape is skipped without moving the pen.
                if (m_shape == null)
                    continue;

                // Each glyph is rescaled so its bound height equals fontSize. A flat shape with zero
                // BoundHeight keeps its fetched scale.
                double blResScale = m_shape.BoundHeight > 0 ? charHeight / m_shape.BoundHeight : 1;
                // Example: fontSize 10 and BoundHeight 8 give a factor of 10 / 8 = 1.25 in both
                // axes.
                m_shape.SetNewScaleFac(blResScale, blResScale);
                LORDERIA.ObjectLibrary.LORDERIAPointEx newPos = new LORDERIA.ObjectLibrary.LORDERIAPointEx();
                newPos.X = offsetX;
                newPos.Y = offsetY;
                // Moves the scaled glyph from the origin to the current pen position.
                m_shape.SetNewPos(new LORDERIA.ObjectLibrary.LORDERIAPointEx(), newPos);
                PointF newPoint = new PointF();
                int countTemp = 0;
                for (int j = 0; j < m_shape.ShapeEntityList.Count; j++)
                {
                    // Only LINE entities contribute and any other entity type is passed over; each
                    // line adds exactly two points, which keeps the list in start/end pairs.
                    if (((LORDERIA.ObjectLibrary.LORDERIAEntity)m_shape.ShapeEntityList[j]).EntityType == LORDERIA.ObjectLibrary.EN_EntityType.LINE)
                    {
                        newPoint.X = (float)((LORDERIA.ObjectLibrary.LORDERIALine)(m_shape.ShapeEntityList[j])).StartPoint.X;
                        newPoint.Y = (float)((LORDERIA.ObjectLibrary.LORDERIALine)(m_shape.ShapeEntityList[j])).StartPoint.Y;
                        outLinePointList.Add(new Lorderia.Framework.Shapes.LorderiaPoint(newPoint.X, newPoint.Y));
                        newPoint.X = (float)((LORDERIA.ObjectLibrary.LORDERIALine)(m_shape.ShapeEntityList[j])).EndPoint.X;
                        newPoint.Y = (float)((LORDERIA.ObjectLibrary.LORDERIALine)(m_shape.ShapeEntityList[j])).EndPoint.Y;
                        outLinePointList.Add(new Lorderia.Framework.Shapes.LorderiaPoint(newPoint.X, newPoint.Y));

                        countTemp += 2;
                    }
                }

                if (countTemp != 0)
                {
                    theText2D.charPointCount.Add(countTemp);
                }

                // offsetYReal is the step used when moving to the next line; it is set to the
                // scaled BoundHeight whenever a glyph's BoundHeight exceeds it, and it is not
                // reset between lines.
                if (m_shape.BoundHeight > offsetYReal)
                {
                    offsetYReal = m_shape.BoundHeight * blResScale;
                }

                // A newline starts the next line at the newline glyph's unscaled width plus
                // charGap rather than at 0, and moves the baseline down by the line step plus
                // lineSpace, so lines stack toward negative Y.
                if (strEditText[i] == '\n')
                {
                    offsetX = m_shape.BoundWidth + charGap;
                    offsetY -= (offsetYReal + lineSpace);
                }
                else
                {
                    // Example: BoundWidth 6, factor 1.25 and charGap 1 advance the pen by 6 * 1.25
                    // + 1 = 8.5.
                    offsetX += m_shape.BoundWidth * blResScale + charGap;
                }
            }
            return true;
        }
        /// <summary>
        /// Builds one point list per character, each glyph scaled to fontSize and left at the
        /// origin, for callers that place characters themselves. A character without a shape still
        /// gets an empty list, so list index i matches character i of the edited text.
        /// </summary>
        private bool getShxFontOutLine(HM_Text2D theText2D,ref List<List<LorderiaPoint>> lorderiaPointList)
        {
            List<LORDERIA.ObjectLibrary.LORDERIAShape> listShape = new List<LORDERIA.ObjectLibrary.LORDERIAShape>();
            string strEditText = theText2D.getTTFInfo().strEdit.Replace("\r", "");
            LORDERIA.Text.Shx2Fnt.Shx2FNTConverter shxFontEN = new LORDERIA.Text.Shx2Fnt.Shx2FNTConverter();
            LORDERIA.Text.Shx2Fnt.Shx2FNTConverter shxFontCH = new LORDERIA.Text.Shx2Fnt.Shx2FNTConverter();
            if (!initializeShxFont(theText2D, ref shxFontEN, ref shxFontCH))
            {
                return false;
            }

            float charHeight = theText2D.getTTFInfo().fontSize;
            
            for (int i = 0; i < strEditText.Length; i++)
            {
                List<LorderiaPoint> lorderiaPointTemp = new List<LorderiaPoint>();
                LORDERIA.ObjectLibrary.LORDERIAShape m_shape = null;
                if (strEditText[i] < 128)
                {
                    m_shape = shxFontEN.GetShape(strEditText[i], charHeight, 1);
                }
                else
                {
                    byte[] charBytes = Encoding.Default.GetBytes(strEditText[i].ToString());
                    int charCode;
                    if (charBytes.Length == 2)
                    {
                        int highByte = charBytes[0];
                        int lowByte = charBytes[1];
                        String highHex = Convert.ToString(highByte, 16);
                        String lowHex = Convert.ToString(lowByte, 16);
                        String codeHex = highHex + lowHex;
                        charCode = Convert.ToInt32(codeHex, 16);
                    }
                    else
                    {
                        charCode = charBytes[0];
                    }
                    m_shape = shxFontCH.GetShape(charCode, charHeight, 1);
                }
                if (m_shape == null)
                {
                    lorderiaPointList.Add(lorderiaPointTemp);
                    continue;
                }

                // Scales the glyph so its bound height equals fontSize.
                double blResScale = charHeight / m_shape.BoundHeight;
                m_shape.SetNewScaleFac(blResScale, blResScale);
                LORDERIA.ObjectLibrary.LORDERIAPointEx newPos = new LORDERIA.ObjectLibrary.LORDERIAPointEx();
                newPos.X = 0;
                newPos.Y = 0;
                // Every glyph is positioned at (0, 0); spacing is applied later by
                // processWidthInvariant or by the arc layout.
                m_shape.SetNewPos(new LORDERIA.ObjectLibrary.LORDERIAPointEx(), newPos);
                PointF newPoint = new PointF();
                for (int j = 0; j < m_shape.ShapeEntityList.Count; j++)
                {
                    // Every entity is cast to LORDERIALine. Any other entity type in a glyph would
                    // throw an InvalidCastException here.
                    newPoint.X = (float)((LORDERIA.ObjectLibrary.LORDERIALine)(m_shape.ShapeEntityList[j])).StartPoint.X;
                    newPoint.Y = (float)((LORDERIA.ObjectLibrary.LORDERIALine)(m_shape.ShapeEntityList[j])).StartPoint.Y;
                    lorderiaPointTemp.Add(new Lorderia.Framework.Shapes.LorderiaPoint(newPoint.X, newPoint.Y));
                    newPoint.X = (float)((LORDERIA.ObjectLibrary.LORDERIALine)(m_shape.ShapeEntityList[j])).EndPoint.X;
                    newPoint.Y = (float)((LORDERIA.ObjectLibrary.LORDERIALine)(m_shape.ShapeEntityList[j])).EndPoint.Y;
                    lorderiaPointTemp.Add(new Lorderia.Framework.Shapes.LorderiaPoint(newPoint.X, newPoint.Y));
                }

                lorderiaPointList.Add(lorderiaPointTemp);
            }

            return true;
        }

        /// <summary>
        /// Computes the axis-aligned bounding box of the points. Both corners are seeded from
        /// element 0, so the list must not be empty; a single point gives a zero-size box at that
        /// point.
        /// </summary>
        private void findExtents(
            ref PointF entityLowerLeftPt,
            ref PointF entityUpperRightPt,List<LorderiaPoint> outLinePointList)
        {
            entityLowerLeftPt.X = outLinePointList[0].X;
            entityLowerLeftPt.Y = outLinePointList[0].Y;
            entityUpperRightPt.X = outLinePointList[0].X;
            entityUpperRightPt.Y = outLinePointList[0].Y;
            foreach (LorderiaPoint theThePoint in outLinePointList)
            {
                entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, theThePoint.X);
                entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, theThePoint.Y);
                entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, theThePoint.X);
                entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, theThePoint.Y);
            }
            return;
        }

        /// <summary>
        /// Applies the spacing template in CustomeChangeText when IsCustomeStr is set: all spaces
        /// are removed from the trimmed text, then each space in the template inserts a space and
        /// every other template character takes the next remaining text character.
        /// </summary>
        private void customeString(ref HM_Text2D theText2D)
        {
            if (!theText2D.IsCustomeStr)
            {
                return;
            }
            string strEdit = theText2D.getTTFInfo().strEdit.Trim();
            string strCustome = theText2D.CustomeChangeText;
            
            string strNoSpaceTemp = "";
            for(int i = 0;i<strEdit.Length;i++)
            {
                if (strEdit[i] != ' ')
                {
                    strNoSpaceTemp += strEdit[i];
                }
            }

            strEdit = strNoSpaceTemp;
            strNoSpaceTemp = "";
            int blResDeltaLenth = 0;
            // blResDeltaLenth counts template spaces so far, so i - blResDeltaLenth indexes the
            // next text character. Example: text "ABC" with template "x x x" gives "A B C". The
            // loop stops once the text is used up, so template spaces after the last character are
            // dropped, and text beyond the template's non-space slots is lost: template "xx" turns
            // "ABCD" into "AB".
            for(int i = 0;i<strCustome.Length;i++)
            {
                if (i - blResDeltaLenth >= strEdit.Length)
                {
                    break;
                }
                if (strCustome[i] == ' ')
                {
                    strNoSpaceTemp += " ";
                    blResDeltaLenth++;
                }
                else
                {
                    strNoSpaceTemp += strEdit[i - blResDeltaLenth];
                }
            }

            // The edited info is written back through setTTFInfo so later getTTFInfo calls see the
            // new string.
            OblaTia.Interface.TTF_Info ttfInfo = theText2D.getTTFInfo();
            ttfInfo.strEdit = strNoSpaceTemp;
            theText2D.setTTFInfo(ttfInfo);
            
        }

        /// <summary>
        /// 如果文字比MuLineText.Width更宽
        /// 设charLength的宽度是m_ItemLen
        /// 设所有文字的宽度和是listTotalWidth
        /// 设文字之间的间距是x
        /// 则charLength * charGap = (m_ItemLen - listTotalWidth)
        /// </summary>
        /// <param name="scaleX"></param>
        /// <returns></returns>
        private void ttfFontLine(ref HM_Text2D theText2D, ref List<LorderiaPoint> outLinePointList,double scaleX)
        {
            // Copies the layout settings into the HM_Text2D before asking it for outlines; the
            // line step is exact and equals lineSpace plus fontSize, e.g. fontSize 10 and
            // lineSpace 2 give 12.
            theText2D.LineSpacingStyle = TextLineSpaceStyle.Exactly;
            theText2D.LineSpace = theText2D.getTTFInfo().lineSpace + theText2D.getTTFInfo().fontSize;
            theText2D.FontFaceName = theText2D.getTTFInfo().fontType;
            theText2D.FontStyle = theText2D.getTTFInfo().font_Style;
            theText2D.TextHeight = theText2D.getTTFInfo().fontSize;
            theText2D.InterCharacterSpacing = theText2D.getTTFInfo().charGap;

            string strEditText = theText2D.getTTFInfo().strEdit.Replace("\r", "");

            // Normal mode outlines the whole string in one call, with carriage returns removed and
            // the character angle forced to 0.
            if (!theText2D.getTTFInfo().bWidthInvariant)
            {
                theText2D.TextString = strEditText;
                theText2D.CharacterAngle = 0;
                ResetCurrCoord(0.0, 0.0);
                // The returned list replaces whatever outLinePointList referred to.
                outLinePointList = theText2D.RefreshTextPoints();
            }            
            else
            {
                // Fixed-width mode outlines one character at a time, each in its own local frame,
                // so processWidthInvariant can measure the characters and spread them across the
                // width.
                List<List<LorderiaPoint>> lorderiaPointList = new List<List<LorderiaPoint>>();
                for (int i = 0; i < strEditText.Length; i++)
                {
                    List<LorderiaPoint> lorderiaPointTemp = new List<LorderiaPoint>();
                    theText2D.TextString = strEditText[i].ToString();
                    ResetCurrCoord(0.0, 0.0);
                    lorderiaPointTemp = theText2D.RefreshTextPoints();

                    lorderiaPointList.Add(lorderiaPointTemp);
                }
                
                //将所有文字等比缩放，或平移
                processWidthInvariant(ref outLinePointList, theText2D, lorderiaPointList, scaleX);
            }
            
        }
        /// <summary>
        /// 圆弧分布文字
        /// 增加m_charGap距离
        /// </summary>
        /// <returns></returns>
        private void ttfFontArc(ref HM_Text2D theText2D, ref List<LorderiaPoint> outLinePointList)
        {
            // Sets the same text properties as ttfFontLine, then outlines every character
            // separately because each one is turned to its own angle on the arc.
            theText2D.LineSpacingStyle = TextLineSpaceStyle.Exactly;
            theText2D.LineSpace = theText2D.getTTFInfo().lineSpace + theText2D.getTTFInfo().fontSize;
            theText2D.FontFaceName = theText2D.getTTFInfo().fontType;
            theText2D.FontStyle = theText2D.getTTFInfo().font_Style;
            theText2D.TextHeight = theText2D.getTTFInfo().fontSize;
            theText2D.InterCharacterSpacing = theText2D.getTTFInfo().charGap;
            // Only CR LF pairs are removed here; a lone line feed stays in the string and gets its
            // own entry in the per-character list.
            string strEditText = theText2D.getTTFInfo().strEdit.Replace("\r\n", "");
            //一个字符一个字符地获取
            List<List<LorderiaPoint>> lorderiaPointList = new List<List<LorderiaPoint>>();
            for (int i = 0; i < strEditText.Length; i++)
            {
                List<LorderiaPoint> lorderiaPointTemp = new List<LorderiaPoint>();
                theText2D.TextString = strEditText[i].ToString();
                ResetCurrCoord(0.0, 0.0);
                ResetCurrCoord(0.0, 0.0);
                lorderiaPointTemp = theText2D.RefreshTextPoints();

                lorderiaPointList.Add(lorderiaPointTemp);
            }
            translationAndRotateTextArc(theText2D, lorderiaPointList, ref outLinePointList);
        }

        /// <summary>
        /// 使文字的宽度与规定的宽度相适应
        /// </summary>
        /// <param name="outLinePointList"></param>
        /// <param name="theText2D"></param>
        /// <param name="lorderiaPointList"></param>
        /// <param name="scaleX"></param>
        private void processWidthInvariant(ref List<LorderiaPoint> outLinePointList, HM_Text2D theText2D,List<List<LorderiaPoint>> lorderiaPointList,double scaleX)
        {
            // Places per-character outlines side by side on one row. For each character it records
            // the minimum X and the running total of widths; an empty outline, such as a space,
            // counts as half the font size wide with minimum X 0.
            List<double> lengthSumList = new List<double>();
            List<double> xMinList =  new List<double>();
            string strEditText = theText2D.getTTFInfo().strEdit.Replace("\r", "");
            //计算目标文字长和需要间隔的宽度
            double textLengthTotalWidth = 0.0;
            for (int i = 0; i < lorderiaPointList.Count; i++)
            {
                List<LorderiaPoint> aLorderiaPointList = lorderiaPointList[i];
                if (aLorderiaPointList.Count > 0)
                {
                    double minX = double.MaxValue;
                    double maxX = double.MinValue;
                    for (int j = 0; j < aLorderiaPointList.Count; j++)
                    {
                        minX = Math.Min(minX, aLorderiaPointList[j].X);
                        maxX = Math.Max(maxX, aLorderiaPointList[j].X);
                    }
                    xMinList.Add(minX);

                    textLengthTotalWidth += (maxX - minX);
                    lengthSumList.Add(textLengthTotalWidth);
                }
                else
                {
                    xMinList.Add(0.0);
                    textLengthTotalWidth += theText2D.getTTFInfo().fontSize / 2;
                    lengthSumList.Add(textLengthTotalWidth);
                }
            }

            // When Width is set and the glyphs fit, the gap is chosen so the row ends up Width
            // wide after Do_TTF_Hatch scales X by scaleX: with Width 100, scaleX 2 and three
            // glyphs of width 10, the gap is (100 / 2 - 30) / 2 = 10. Otherwise the configured
            // charGap is used.
            double charGapPass = 0.0;
            double blResWidth = theText2D.Width;
            if (blResWidth <= 0 || textLengthTotalWidth > blResWidth)
            {
                charGapPass = theText2D.getTTFInfo().charGap;
            }
            else
            {
                if (strEditText.Length >= 1)
                {
                    charGapPass = (blResWidth / scaleX - textLengthTotalWidth) / (lorderiaPointList.Count - 1);
                }
            }

            //输出结果处理
            if (lorderiaPointList.Count > 0)
            {
                foreach (LorderiaPoint lorderiaPoint in lorderiaPointList[0])
                {
                    LorderiaPoint lorderiaPointResult = lorderiaPoint;
                    outLinePointList.Add(new LorderiaPoint(lorderiaPointResult.X - (float)xMinList[0], lorderiaPointResult.Y));
                }
            }
            
            // Glyph i starts at the summed widths of glyphs 0 to i - 1 plus i gaps; in the example
            // above glyph 1 starts at 10 + 10 = 20 and glyph 2 at 20 + 20 = 40, so the row spans 0
            // to 50, which scaling by 2 turns into 100. Y values are kept as they are.
            for(int i = 1;i<lorderiaPointList.Count;i++)
            {
                foreach (LorderiaPoint lorderiaPoint in lorderiaPointList[i])
                {
                    LorderiaPoint lorderiaPointResult = lorderiaPoint;
                    float xBlResult = (float)(lorderiaPointResult.X + charGapPass * i + lengthSumList[i-1] - xMinList[i]);
                    outLinePointList.Add(new LorderiaPoint(xBlResult, lorderiaPointResult.Y));
                }
            }
        }
        /// <summary>
        /// 将文字平移和旋转至圆弧上对应的位置
        /// 如果文字空白，则获取fontsize的宽度
        /// </summary>
        /// <param name="theText2D"></param>
        /// <param name="lorderiaPointList"></param>
        /// <param name="outLinePointList"></param>
        private void translationAndRotateTextArc(HM_Text2D theText2D, List<List<LorderiaPoint>> lorderiaPointList, ref List<LorderiaPoint> outLinePointList)
        {
            // Normalizes each glyph before it goes onto the arc: its bottom is moved to Y = 0, and
            // for inner-direction text it is first turned 180 degrees about its box center. The
            // center of each glyph's box is collected for rotateTextArc.
            List<PointF> centerPoint = new List<PointF>();
            string strEditText = theText2D.getTTFInfo().strEdit.Replace("\r\n", "");
            //平移
            for (int i = 0; i < lorderiaPointList.Count; i++)
            {
                // xBlResult is the same list object as lorderiaPointList[i], and its points are
                // edited through their fields, so these changes act on the caller's lists in
                // place.
                List<LorderiaPoint> xBlResult = lorderiaPointList[i];
                if (xBlResult.Count > 0)
                {
                    double minX = Double.MaxValue;
                    double maxX = Double.MinValue;
                    double minY = Double.MaxValue;
                    double maxY = Double.MinValue;
                    for (int j = 0; j < xBlResult.Count; j++)
                    {
                        minX = Math.Min(minX, xBlResult[j].X);
                        maxX = Math.Max(maxX, xBlResult[j].X);
                        minY = Math.Min(minY, xBlResult[j].Y);
                        maxY = Math.Max(maxY, xBlResult[j].Y);
                    }
                    if (!theText2D.getTTFInfo().m_arcText.innerDirection)
                    {
                        for (int j = 0; j < xBlResult.Count; j++)
                        {
                            xBlResult[j].Y -= (float)minY;
                        }
                    }
                    else
                    {
                        LorderiaPoint lorderiaPointResult = new LorderiaPoint();
                        for (int j = 0; j < xBlResult.Count; j++)
                        {
                            // A 180-degree turn about the box center maps the box onto itself, so
                            // subtracting the original minY still puts the bottom at Y = 0.
                            Rotate(ref lorderiaPointResult,
                                       xBlResult[j],
                                       new PointF((float)(minX + maxX) / 2, (float)(minY + maxY) / 2),
                                       180);
                            xBlResult[j].X = lorderiaPointResult.X;
                            xBlResult[j].Y = lorderiaPointResult.Y - (float)minY;
                        }
                        for (int j = 0; j < xBlResult.Count; j++)
                        {
                            minX = Math.Min(minX, xBlResult[j].X);
                            maxX = Math.Max(maxX, xBlResult[j].X);
                            minY = Math.Min(minY, xBlResult[j].Y);
                            maxY = Math.Max(maxY, xBlResult[j].Y);
                        }
                    }
                    centerPoint.Add(new PointF((float)(minX + maxX) / 2, (float)(minY + maxY) / 2));
                    lorderiaPointList[i] = xBlResult;
                }
                //如果文字空白
                else
                {
                    // An empty glyph, such as a space, gets center (0, 0); rotateTextArc gives it
                    // a fixed angular width instead of measuring it.
                    centerPoint.Add(new PointF(0, 0));
                    lorderiaPointList[i] = xBlResult;
                }
            }

            //旋转处理
            rotateTextArc(ref outLinePointList, theText2D, ref lorderiaPointList, centerPoint);
        }

        /// <summary>
        /// 将文字旋转至圆弧上对应的位置
        /// 如果文字空白，则获取fontsize的宽度
        /// </summary>
        /// <param name="outLinePointList"></param>
        /// <param name="theText2D"></param>
        /// <param name="lorderiaPointList"></param>
        /// <param name="centrePointList"></param>
        private void rotateTextArc(ref List<LorderiaPoint> outLinePointList, HM_Text2D theText2D, ref List<List<LorderiaPoint>> lorderiaPointList, List<PointF> centrePointList)
        {
            //获取信息
            bool innerDirection = theText2D.getTTFInfo().m_arcText.innerDirection;
            // Wraps each glyph around a circle of the given radius centered at the origin. The
            // angular extent of each glyph left and right of the vertical is measured, the
            // leftover arc between startAngle and endAngle is shared out as equal gaps, and the
            // glyphs are rotated into place one after another.
            double radius = theText2D.getTTFInfo().m_arcText.radius;
            double startAngle = theText2D.getTTFInfo().m_arcText.startAngle;
            double endAngle = theText2D.getTTFInfo().m_arcText.endAngle;
            bool antiClock = theText2D.getTTFInfo().m_arcText.antiClock;

            LorderiaPoint newPoint = new LorderiaPoint();

            //旋转
            List<double> minAngleList = new List<double>();
            List<double> maxAngleList = new List<double>();
            for (int i = 0; i < lorderiaPointList.Count; i++)
            {

                double minAngle = Double.MaxValue;
                double maxAngle = Double.MinValue;
                double blResAngle = 0.0 ;
                if (lorderiaPointList[i].Count > 0)
                {
                    for (int j = 0; j < lorderiaPointList[i].Count; j++)
                    {
                        // Centering the glyph on X = 0 and lifting it by radius puts it above the
                        // circle's top, so the angle of a point from the vertical is atan(X / Y);
                        // e.g. X = 2 at Y = 20 gives about 5.71 degrees.
                        lorderiaPointList[i][j].X -= centrePointList[i].X;
                        lorderiaPointList[i][j].Y += (float)radius;
                        blResAngle = Math.Atan((double)(lorderiaPointList[i][j].X / lorderiaPointList[i][j].Y));
                        minAngle = Math.Min(minAngle, blResAngle);
                        maxAngle = Math.Max(maxAngle, blResAngle);
                    }
                }
                else
                {
                    // A glyph without points is given atan(fontSize / 4 / radius) on each side;
                    // with fontSize 8 and radius 20 that is atan(0.1), about 5.71 degrees, so
                    // about 11.4 degrees in all.
                    blResAngle = Math.Atan(theText2D.getTTFInfo().fontSize / 4 / radius);
                    minAngle = blResAngle;
                    maxAngle = blResAngle;
                }
                // Angles are stored in degrees; the left extent is kept as a positive magnitude so
                // that left plus right is the glyph's angular width.
                minAngleList.Add(Math.Abs(minAngle) * 180 / 3.1415926);
                maxAngleList.Add(maxAngle * 180 / 3.1415926);
            }

            double totalAngle = 0.0;
            for (int i = 0; i < lorderiaPointList.Count; i++ )
            {
                totalAngle +=  minAngleList[i] + maxAngleList[i];
            }
            double deltaAngle = 0.0;
            // Gap between neighbouring glyphs: the arc from startAngle to endAngle minus the
            // glyphs' total width, split over count - 1 gaps. An end not above the start wraps
            // through 360, e.g. start 300 and end 60 give a 120-degree span. With start 30, end
            // 150, total width 60 and four glyphs the gap is (120 - 60) / 3 = 20 degrees.
            if (endAngle - startAngle <= 0 )
            {
                deltaAngle = (endAngle - startAngle + 360 - totalAngle) / (lorderiaPointList.Count - 1);
            }
            else
            {
                deltaAngle = (endAngle - startAngle - totalAngle) / (lorderiaPointList.Count - 1);
            }

            double passAngle = 0.0;
            //进行旋转
            for (int i = 0; i < lorderiaPointList.Count; i++)
            {
                // Rotate turns counter-clockwise for positive angles, so anticlockwise text adds
                // each step and clockwise text subtracts it. The first glyph is offset by
                // startAngle, 90 and one of its half-widths, e.g. clockwise with start 0 and left
                // half-width 5 gives -95. Each later step is one half-width of the previous glyph,
                // the other half-width of the current glyph, and the gap.
                if (antiClock)
                {                
                    if (i == 0)
                    {
                        passAngle = -(startAngle + 90 - maxAngleList[0]);
                    }
                    else
                    {
                        passAngle += minAngleList[i - 1] + maxAngleList[i] + deltaAngle;
                    }
                }
                else
                {
                    if (i == 0)
                    {
                        passAngle = -(startAngle + 90 + minAngleList[0]);
                    }
                    else
                    {
                        passAngle -= maxAngleList[i - 1] + minAngleList[i] + deltaAngle;
                    }
                }
                // Rotation is about the origin, which is the circle center, so every point keeps
                // its distance from it.
                for (int j = 0; j < lorderiaPointList[i].Count; j++)
                {
                    Rotate(ref newPoint,
                                   lorderiaPointList[i][j],
                                   new PointF(0, 0),
                                   passAngle);
                    lorderiaPointList[i][j].X = newPoint.X;
                    lorderiaPointList[i][j].Y = newPoint.Y;
                }
            }

            //输出结果处理
            for (int i = 0; i < lorderiaPointList.Count; i++)
            {
                foreach (LorderiaPoint lorderiaPoint in lorderiaPointList[i])
                {
                    LorderiaPoint lorderiaPointResult = lorderiaPoint;
                    outLinePointList.Add(new LorderiaPoint(lorderiaPointResult.X, lorderiaPointResult.Y));
                }
            }
        }

        /// <summary>
        /// Line layout for SHX and dot-matrix text: a single pass through shxFontOutLine normally,
        /// or per-character outlines spread by processWidthInvariant when bWidthInvariant is set.
        /// Returns false only when a font file fails to load.
        /// </summary>
        private bool shxFontLine(ref HM_Text2D theText2D, ref List<LorderiaPoint> outLinePointList, double scaleX)
        {
            if (!theText2D.getTTFInfo().bWidthInvariant)
            {
                if (!shxFontOutLine(theText2D, ref outLinePointList))
                {
                    return false;
                }
            }
            else
            {
                List<List<LorderiaPoint>> lorderiaPointList = new List<List<LorderiaPoint>>();
                if (!getShxFontOutLine(theText2D, ref lorderiaPointList))
                {
                    return false;
                }
                processWidthInvariant(ref outLinePointList, theText2D, lorderiaPointList, scaleX);
                
            }
            return true;
        }

        /// <summary>
        /// Arc layout for SHX text: per-character outlines from getShxFontOutLine go through the
        /// same normalize-and-rotate path as TrueType arc text. A font load failure in either
        /// initializeShxFont call ends with false.
        /// </summary>
        private bool shxFontArc(HM_Text2D theText2D, ref List<LorderiaPoint> outLinePointList)
        {
            List<LORDERIA.ObjectLibrary.LORDERIAShape> listShape = new List<LORDERIA.ObjectLibrary.LORDERIAShape>();
            string strEditText = theText2D.getTTFInfo().strEdit.Replace("\r\n", "");
            LORDERIA.Text.Shx2Fnt.Shx2FNTConverter shxFontEN = new LORDERIA.Text.Shx2Fnt.Shx2FNTConverter();
            LORDERIA.Text.Shx2Fnt.Shx2FNTConverter shxFontCH = new LORDERIA.Text.Shx2Fnt.Shx2FNTConverter();
            if (!initializeShxFont(theText2D, ref shxFontEN, ref shxFontCH))
            {
                return false;
            }

            List<List<LorderiaPoint>> lorderiaPointList = new List<List<LorderiaPoint>>();
            if (!getShxFontOutLine(theText2D, ref lorderiaPointList))
            {
                return false;
            }
            translationAndRotateTextArc(theText2D, lorderiaPointList, ref outLinePointList);
            return true;
        }


        /// <summary>
        ///  加载激光Logo 到笔画链表里面
        /// </summary>
        /// <param name="listPointF">笔画链表,输出</param>
        /// <param name="intArray">Logo的点链表</param>
        /// <param name="nFactor">点链表的乘项因子</param>
        /// <returns></returns>
        private bool LoadLogoFrom(ref List<LorderiaPoint> listPointF, int[] intArray, double nFactor = 10000)
        {
            // Reads a flat integer array as records of an opcode followed by values, scaled down
            // by nFactor. Opcode 40 moves the pen by (dx, dy); 41 appends a segment from the pen
            // to pen + (dx, dy) and moves there; 42 reads two extra values and makes the record
            // five long. Any other code keeps the previous record length, and a negative code ends
            // the walk.
            PointF startPointTemp = new PointF(0, 0);
            int nPoints = intArray.Length;
            float[] Xcoord = new float[5];
            // i is the length of the current record; it is set inside the switch before j += i
            // advances to the next record.
            for (int i = 3, j = 0; j < nPoints - 1; j += i)
            {
                Xcoord[0] = intArray[j];																							//0 移动
                if (Xcoord[0] < 0)
                {
                    break;
                }
                Xcoord[1] = intArray[j + 1];
                Xcoord[2] = intArray[j + 2];
                switch ((int)Xcoord[0])
                {
                    case 40:
                        CurrX += Xcoord[1] / nFactor;
                        CurrY += Xcoord[2] / nFactor;
                        i = 3;
                        break;
                    case 41:																											//1 画线
                        listPointF.Add(new LorderiaPoint(((float)(CurrX)), ((float)(CurrY))));
                        // Example with nFactor 10000: from pen (0, 0), the record 41, 5000, 0 adds
                        // the segment (0, 0) to (0.5, 0) and leaves the pen at (0.5, 0).
                        listPointF.Add(new LorderiaPoint(((float)(CurrX + Xcoord[1] / nFactor)), ((float)(CurrY + Xcoord[2] / nFactor))));
                        CurrX += Xcoord[1] / nFactor;
                        CurrY += Xcoord[2] / nFactor;
                        i = 3;
                        break;
                    case 42:
                        Xcoord[3] = intArray[j + 3];
                        Xcoord[4] = intArray[j + 4];
                        i = 5;
                        break;
                }
            }
            // Always reports success; the pen fields keep the end position for the next call.
            return true;
        }

        /// <summary>
        /// Sets the pen position that LoadLogoFrom moves from.
        /// </summary>
        private void ResetCurrCoord(double X, double Y)
        {
            CurrX = X;
            CurrY = Y;
        }

        /// <summary>
        /// Replaces a segment with evenly spaced points for dot-matrix output: both endpoints, plus
        /// interior points at fractions i / (2 * length) for i = 0.25, 0.5 and so on, so one point
        /// every 0.125 units. A segment of length 1 yields 7 interior points and 9 in all; a
        /// zero-length segment yields just its two endpoints.
        /// </summary>
        private void resolvePoint(LorderiaPoint point1, LorderiaPoint point2, ref List<LorderiaPoint> lstpoint)
        {
            double x1 = point1.X;
            double x2;
            x2 = point2.X;
            double y1 = point1.Y;
            double y2 = point2.Y;

            double XSIZE = Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));

            // The endpoint objects themselves are added rather than copies.
            lstpoint.Add(point1);
            for (float i = 0.25f; i < XSIZE * 2; i += 0.25f)
            {
                LorderiaPoint thep = new LorderiaPoint(0f, 0f);
                thep.X = (float)(x1 + (x2 - x1) * i / (XSIZE * 2));
                thep.Y = (float)(y1 + (y2 - y1) * i / (XSIZE * 2));

                lstpoint.Add(thep);
            }
            lstpoint.Add(point2);
        }

        /// <summary>
        /// Rotates thePoint about ptRefrence by fAngle degrees, counter-clockwise for positive
        /// angles in a Y-up frame, and writes the result into newPoint's fields. The expansion
        /// equals ref + R * (point - ref); e.g. (1, 0) turned 90 degrees about the origin becomes
        /// (0, 1). Always returns 0.
        /// </summary>
        private int Rotate(ref LorderiaPoint newPoint,
                                LorderiaPoint thePoint, PointF ptRefrence,
                                double fAngle)
        {
            double dx, dy;
            double fAngleToRotate = fAngle * Math.PI / 180.0;// Rads
            dx = thePoint.X;
            dy = thePoint.Y;
            /*
            * Calc new point
            */
            newPoint.X =
                (float)
                    (dx * Math.Cos(fAngleToRotate) -
                     dy * Math.Sin(fAngleToRotate) +
                     ptRefrence.X * (1.0 - Math.Cos(fAngleToRotate)) +
                     ptRefrence.Y * Math.Sin(fAngleToRotate));
            newPoint.Y =
                (float)
                    (dy * Math.Cos(fAngleToRotate) +
                     dx * Math.Sin(fAngleToRotate) +
                     ptRefrence.Y * (1.0 - Math.Cos(fAngleToRotate)) -
                     ptRefrence.X * Math.Sin(fAngleToRotate));
            return 0;
        }
    }
}
