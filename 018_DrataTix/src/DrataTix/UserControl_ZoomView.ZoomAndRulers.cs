/*
 * Converts between world coordinates and canvas pixels, handles zoom and pan, and paints the unit
 * label, both rulers, the grid and the canvas contents. World values are in the current unit (mm
 * or inch) with Y growing upward, and the pixel of the world origin is m_ptCenter plus the pending
 * pan offset m_szCenterOffSet. Every conversion scales by the X dot density of the unit times
 * m_fZoomFactor, so SetDpi must run before any of them. Zoom changes pass through SetZoomFactor
 * into ReCalcZoomGrade, which picks the ruler steps and label format that _DrawHorRuler and
 * _DrawVerRuler read. For painting, _DrawAll_Canvas sizes the plot area to the visible extent
 * first, then draws the grid and background and then the shapes on top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;

//Canny
using System.Diagnostics;
using AForge.Imaging.Filters;
//Canny

using Dradefen.Barcodes;





using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;


using System.Runtime.Remoting.Messaging;
using PointFList = System.Collections.Generic.List<System.Drawing.PointF>;
using ArrayListEx = System.Collections.Generic.List<System.Collections.ArrayList>;
using System.Runtime.Remoting.Contexts;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security;
using System.Security.Cryptography;
using CalvaLio;


using HalconDotNet;


namespace DrataTix
{
    public partial class UserControl_ZoomView : UserControl, ISerializable
    {
        /// <summary>
        /// Clamps the zoom and derives the ruler steps and label precision from it, so it must run
        /// after every zoom or unit change, before the rulers are painted.
        /// </summary>
        private void ReCalcZoomGrade()
        {
            // Zooms below 1 are raised to 1 and zooms at or above m_fZoomFactor_Max are held at
            // the maximum.
            if (m_fZoomFactor < 1)
                m_fZoomFactor = 1;
            else if (m_fZoomFactor >= m_fZoomFactor_Max)
                m_fZoomFactor = m_fZoomFactor_Max;

            // The argument passed to GetZoodGrade is the length in the current unit that 160
            // screen pixels cover, e.g. 160 / (4 dots per mm × zoom 2) = 20 mm.
            if (m_eUnit == RalriDor.Inch)
            {
                m_nZoomGrade = GetZoodGrade(160 / (m_dDpiX * m_fZoomFactor));
            }
            else
            {
                m_nZoomGrade = GetZoodGrade(160 / (m_dDpMMX * m_fZoomFactor));
            }

            // The ruler steps come from the grade as a table index: each labelled step is split
            // into ten minor steps, e.g. 10 gives minor ticks every 1.
            m_fRulerStepBig = g_dbGrade[m_nZoomGrade];
            m_fRulerStepSmall = m_fRulerStepBig / 10d;

            // Lower grades get more decimals, 3, 2 and then 1. Above grade 18 no branch matches,
            // so the previous format stays in use.
            if (m_nZoomGrade <= 3)
            {
                m_strFormatBig = "F3";
            }
            else if (m_nZoomGrade <= 10)
            {
                m_strFormatBig = "F2";
            }
            else if (m_nZoomGrade <= 18)
            {
                m_strFormatBig = "F1";
            }
        }

        //设置缩放大小百分比
        public void SetZoomFactor_Percent(int nPercent) //nPercent 取值[50,100]
        {
            double dbAutoZoomFactor = m_fAutoZoomFactor;

            // Scales the auto-fit zoom by the percentage, e.g. auto zoom 4 at 50 gives 2. A result
            // below 1 is ignored by SetZoomFactor and leaves the zoom unchanged.
            dbAutoZoomFactor = m_fAutoZoomFactor * nPercent * 0.01;
            SetZoomFactor(dbAutoZoomFactor);
        }

        public void GetZoomFactor_Percent(ref int nPercent) //nPercent 取值[50,100]
        {
            // The int cast truncates, e.g. zoom 3 over auto zoom 4 reports 75, and zoom 2.99 over
            // 4 reports 74.
            double dbAutoZoomFactor = m_fAutoZoomFactor;
            // Reports the current zoom as a percentage of the auto-fit zoom.
            nPercent = (int)(m_fZoomFactor / (double)dbAutoZoomFactor * 100f);
        }

        /// <summary>
        /// Applies a new zoom factor and recomputes the ruler grade. It returns true in every case,
        /// even when the value is ignored.
        /// </summary>
        public bool SetZoomFactor(double fZoomFactor)
        {
            // Values of 1 or more are stored and later capped at the maximum by ReCalcZoomGrade. A
            // value below 1 keeps the current zoom, unless that zoom is already at or above the
            // maximum, in which case it is set to the maximum.
            if (fZoomFactor >= 1)
            {
                m_fZoomFactor = fZoomFactor;
            }
            else if (m_fZoomFactor >= m_fZoomFactor_Max)
                m_fZoomFactor = m_fZoomFactor_Max;

            ReCalcZoomGrade();

            return true;
        }

        private double GetZoomFactor()
        {
            return m_fZoomFactor;
        }

        //Old
        public void SetZoomFactorInc_Old(int zDelta)
        {
            // Wheel zoom that keeps the world point under the cursor fixed. It doubles or halves
            // the zoom, then shifts the pan so that point lands back under the mouse.
            float fOffSetX = 0, fOffSetY = 0;
            {
                // The world point under the cursor is captured before the zoom changes, because
                // the conversion depends on the zoom.
                double xCenter = GetValueFromPixelX(m_ptMouseCurrent.x), yCenter = GetValueFromPixelY(m_ptMouseCurrent.y);
                double xPre = xCenter, yPre = yCenter;
                float xPixPre = 0, yPixPre = 0;
                double fOldZoomFactor = m_fZoomFactor;

                // Zoom out happens only while above 1. Halving 1.5 gives 0.75, which SetZoomFactor
                // ignores, so the zoom stays 1.5.
                if (zDelta > 0)
                {
                    fOldZoomFactor = fOldZoomFactor * 2;

                    SetZoomFactor(fOldZoomFactor);
                }
                else if (zDelta < 0 && m_fZoomFactor > 1)
                {
                    fOldZoomFactor = fOldZoomFactor * 0.5F;

                    SetZoomFactor(fOldZoomFactor);
                }

                // Finds where the captured point lands at the new zoom. With mouse x 300, origin
                // pixel 200 and 4 dots per mm, the point is 25 mm. At zoom 2 it maps to 400, so
                // the offset gets −100 and the origin moves to 100, which puts 25 mm back at 300.
                xPixPre = GetPixelFromValueX(xPre);
                yPixPre = GetPixelFromValueY(yPre);
                fOffSetX = m_ptMouseCurrent.x - xPixPre;
                fOffSetY = m_ptMouseCurrent.y - yPixPre;
                m_szCenterOffSet.cx += fOffSetX;
                m_szCenterOffSet.cy += fOffSetY;
                // Folds the correction straight into m_ptCenter so the new origin pixel persists.
                SaveCanvasCenter(true);
            }
        }

        //2014.11.26 modify: Limit zoom[1~INF]
        public void SetZoomFactorInc(int zDelta)
        {
            // Same cursor-anchored wheel zoom as SetZoomFactorInc_Old, but zooming in is also
            // limited by how far the cursor is from the world origin.
            float fOffSetX = 0, fOffSetY = 0;
            {
                double xCenter = GetValueFromPixelX(m_ptMouseCurrent.x), yCenter = GetValueFromPixelY(m_ptMouseCurrent.y);
                double xPre = xCenter, yPre = yCenter;
                float xPixPre = 0, yPixPre = 0;
                double fOldZoomFactor = m_fZoomFactor;

                if (zDelta > 0)
                {
                    // Zoom in continues only while the zoom is below the maximum divided by the
                    // cursor's larger absolute world coordinate. With maximum 100 and the cursor
                    // at 25, zooming stops at 4. With the cursor exactly on the origin, the
                    // divisor is 0 and the double division yields infinity for a positive maximum,
                    // so there is no limit.
                    if (m_fZoomFactor < (m_fZoomFactor_Max / Math.Max(Math.Abs(xCenter), Math.Abs(yCenter))))
                    {
                        fOldZoomFactor = fOldZoomFactor * 2;

                        SetZoomFactor(fOldZoomFactor);
                    }
                }
                else if (zDelta < 0 && m_fZoomFactor > 1)
                {
                    // As in SetZoomFactorInc_Old, halving below 1 is ignored by SetZoomFactor, and
                    // the re-anchoring below then adds a zero offset.
                    fOldZoomFactor = fOldZoomFactor * 0.5f;

                    SetZoomFactor(fOldZoomFactor);
                }

                // Re-anchors the captured world point to the mouse pixel by correcting the pan
                // offset, then saves it into the center.
                xPixPre = GetPixelFromValueX(xPre);
                yPixPre = GetPixelFromValueY(yPre);
                fOffSetX = m_ptMouseCurrent.x - xPixPre;
                fOffSetY = m_ptMouseCurrent.y - yPixPre;
                m_szCenterOffSet.cx += fOffSetX;
                m_szCenterOffSet.cy += fOffSetY;
                SaveCanvasCenter(true);
            }
        }

        private void SetCenterOffSet(ref SizeF_t szOffSet)
        {
            m_szCenterOffSet.cx = szOffSet.cx;
            m_szCenterOffSet.cy = szOffSet.cy;
        }

        private void SetCenterPoint(ref PointF_t ptCenter)
        {
            m_ptCenter = ptCenter;
        }

        /// <summary>
        /// Returns the pixel column of the world origin: the base center plus any pan offset not
        /// yet saved. GetPixelFromValueX(0) equals this value.
        /// </summary>
        private float GetCanvasCenterX()
        {
            return (m_ptCenter.x + m_szCenterOffSet.cx);
        }

        private float GetCanvasCenterY()
        {
            return (m_ptCenter.y + m_szCenterOffSet.cy);
        }

        /// <summary>
        /// Moves the pending pan offset into the base center and zeroes it. The sum, and so the
        /// origin pixel, is unchanged. This happens while the middle button is held or when bSave
        /// forces it, and the image position is then refreshed.
        /// </summary>
        private void SaveCanvasCenter(bool bSave)
        {
            if (m_bIsMButtonDown || bSave)
            {
                m_ptCenter.x += m_szCenterOffSet.cx;
                m_ptCenter.y += m_szCenterOffSet.cy;
                m_szCenterOffSet.cx = 0;
                m_szCenterOffSet.cy = 0;

                UpdateImagePos();
            }
        }

        /// <summary>
        /// Shows the barcode dialog modally. The dialog is created and reset only on first use, so
        /// its settings carry over between openings.
        /// </summary>
        public void ShowBarcodeUI()
        {
            if (null == dlgBarcodeUI)
            {
                dlgBarcodeUI = new BarcodeUI();
                dlgBarcodeUI.ResetVariable();
            }

            DialogResult dr = dlgBarcodeUI.ShowDialog(this);
            // On OK the insert tool switches to barcode and the button turns orange. On any other
            // result only m_bBarcodeOk is cleared, and the button colour is left as it was.
            m_bBarcodeOk = (dr == DialogResult.OK);
            if (m_bBarcodeOk)
            {
                SetTool_InsertEntity(LorderiaShapeType.Barcode);
                buttonItem_InsertBarCode.ColorTable = eButtonColor.Orange;
            }
        }

        /// <summary>
        /// Puts the base center at the middle of the canvas client area, e.g. 800×600 gives (400,
        /// 300). Any pending pan offset still adds on top.
        /// </summary>
        public void _ReCalcCanvas()
        {
            PointF_t ptCenter = default(PointF_t);

            ptCenter.x = pictureBox_Canvas.ClientRectangle.Width / 2f;
            ptCenter.y = pictureBox_Canvas.ClientRectangle.Height / 2f;
            SetCenterPoint(ref ptCenter);
        }

        /// <summary>
        /// While the middle button is held, the offset is the mouse displacement since the press.
        /// It is recomputed from the press point each time rather than accumulated, so repeated
        /// calls do not compound.
        /// </summary>
        private void ReCalcCanvasCenterPoint()
        {
            if (m_bIsMButtonDown)
            {
                m_szCenterOffSet.cx = m_ptMouseCurrent.x - m_ptMouseDown.x;
                m_szCenterOffSet.cy = m_ptMouseCurrent.y - m_ptMouseDown.y;
            }
        }

        public double Calc_Distance(double x, double y, PointVal_t ptIn)
        {
            // Euclidean distance in world units, e.g. from (0,0) to (3,4) it is 5.
            double fDistance = Math.Sqrt((Math.Abs(ptIn.x - x) * Math.Abs(ptIn.x - x)) + (Math.Abs(ptIn.y - y) * Math.Abs(ptIn.y - y)));

            // Converts the distance to pixels as the difference of two X positions, which cancels
            // the canvas center. For example, 5 mm at 4 dots per mm and zoom 2 is 40 pixels.
            return GetPixelFromValueX(fDistance) - GetPixelFromValueX(0f);
        }

        /// <summary>
        /// Converts a length in the current unit, inch or mm despite the name, to screen pixels at
        /// the current zoom. No center is added, so it suits sizes rather than positions.
        /// </summary>
        public float Unit_mm_to_pixel(double fValueMM)
        {
            return m_eUnit == RalriDor.Inch ? Convert.ToSingle(fValueMM * (m_dDpiX * m_fZoomFactor)) : Convert.ToSingle(fValueMM * (m_dDpMMX * m_fZoomFactor));
        }

        /// <summary>
        /// Inverse of Unit_mm_to_pixel: pixels divided by dots per unit times zoom, e.g. 40 px at 4
        /// dots per mm and zoom 2 is 5 mm.
        /// </summary>
        public double Unit_pixel_to_mm(float nPixel)
        {
            return m_eUnit == RalriDor.Inch ? nPixel / (m_dDpiX * m_fZoomFactor) : nPixel / (m_dDpMMX * m_fZoomFactor);
        }

        public float Unit_mm_to_pixel(float fValueMM)
        {
            return m_eUnit == RalriDor.Inch ? Convert.ToSingle(fValueMM * (m_dDpiX * m_fZoomFactor)) : Convert.ToSingle(fValueMM * (m_dDpMMX * m_fZoomFactor));
        }

        public double Unit_pixel_to_mm(double nPixel)
        {
            return m_eUnit == RalriDor.Inch ? nPixel / (m_dDpiX * m_fZoomFactor) : nPixel / (m_dDpMMX * m_fZoomFactor);
        }

        /// <summary>
        /// Like Unit_pixel_to_mm, but it uses a fixed factor of 144 in place of the current zoom,
        /// so the result does not change with zooming.
        /// </summary>
        public double LogoPreview_Unit_pixel_to_mm(float nPixel)
        {
            return m_eUnit == RalriDor.Inch ? nPixel / (m_dDpiX * 144) : nPixel / (m_dDpMMX * 144);
        }

        /// <summary>
        /// World X is the pixel distance from the origin pixel divided by dots per unit times zoom.
        /// With origin 200, pixel 300, 4 dots per mm and zoom 1 the result is 25 mm.
        /// </summary>
        public double GetValueFromPixelX(float nPixel)
        {
            return m_eUnit == RalriDor.Inch ? ((double)nPixel - GetCanvasCenterX()) / (m_dDpiX * m_fZoomFactor) : ((double)nPixel - GetCanvasCenterX()) / (m_dDpMMX * m_fZoomFactor);
        }

        /// <summary>
        /// Y is negated because screen rows grow downward while world Y grows upward. With origin
        /// row 300 and pixel 200 at 4 dots per mm, the result is +25 mm.
        /// </summary>
        public double GetValueFromPixelY(float nPixel)
        {
            return m_eUnit == RalriDor.Inch ? (-(((double)nPixel - GetCanvasCenterY()) / (m_dDpiX * m_fZoomFactor))) : (-(((double)nPixel - GetCanvasCenterY()) / (m_dDpMMX * m_fZoomFactor)));
        }

        public double GetValueFromPixelX(int nPixel)
        {
            return m_eUnit == RalriDor.Inch ? ((double)nPixel - GetCanvasCenterX()) / (m_dDpiX * m_fZoomFactor) : ((double)nPixel - GetCanvasCenterX()) / (m_dDpMMX * m_fZoomFactor);
        }

        public double GetValueFromPixelY(int nPixel)
        {
            return m_eUnit == RalriDor.Inch ? (-(((double)nPixel - GetCanvasCenterY()) / (m_dDpiX * m_fZoomFactor))) : -(((double)nPixel - GetCanvasCenterY()) / (m_dDpMMX * m_fZoomFactor));
        }

        /// <summary>
        /// The double-pixel overloads return float, so the result is narrowed, unlike the int and
        /// float overloads, which return double.
        /// </summary>
        public float GetValueFromPixelX(double nPixel)
        {
            return (float)(m_eUnit == RalriDor.Inch ? (nPixel - GetCanvasCenterX()) / (m_dDpiX * m_fZoomFactor) : (nPixel - GetCanvasCenterX()) / (m_dDpMMX * m_fZoomFactor));
        }

        public float GetValueFromPixelY(double nPixel)
        {
            return (float)(m_eUnit == RalriDor.Inch ? (-((nPixel - GetCanvasCenterY()) / (m_dDpiX * m_fZoomFactor))) : -((nPixel - GetCanvasCenterY()) / (m_dDpMMX * m_fZoomFactor)));
        }

        public PointVal_t GetPointExFromCursor(Point_t ptCursor)
        {
            return new PointVal_t(GetValueFromPixelX(ptCursor.x), GetValueFromPixelY(ptCursor.y));
        }

        public PointVal_t GetPointExFromCursor(PointF_t ptCursor)
        {
            return new PointVal_t(GetValueFromPixelX(ptCursor.x), GetValueFromPixelY(ptCursor.y));
        }

        /// <summary>
        /// Uses the last recorded mouse position, m_ptMouseCurrent.
        /// </summary>
        public PointVal_t GetPointExFromCursor()
        {
            return new PointVal_t(GetValueFromPixelX(m_ptMouseCurrent.x), GetValueFromPixelY(m_ptMouseCurrent.y));
        }

        public PointF_t GetPointFromCursor(PointF_t ptCursor)
        {
            return new PointF_t(GetValueFromPixelX(ptCursor.x), GetValueFromPixelY(ptCursor.y));
        }

        /// <summary>
        /// Inverse of GetValueFromPixelX: the origin pixel plus value times dots per unit times
        /// zoom. A round trip through both returns the starting pixel.
        /// </summary>
        public float GetPixelFromValueX(float fValue)
        {
            return m_eUnit == RalriDor.Inch ? (float)(GetCanvasCenterX() + ((fValue * m_dDpiX) * m_fZoomFactor)) : (float)(GetCanvasCenterX() + (fValue * (m_dDpMMX * m_fZoomFactor)));
        }

        /// <summary>
        /// Subtracts instead of adding, mirroring the Y flip in GetValueFromPixelY.
        /// </summary>
        public float GetPixelFromValueY(float fValue)
        {
            return m_eUnit == RalriDor.Inch ? (float)(GetCanvasCenterY() - (fValue * m_dDpiX * m_fZoomFactor)) : (float)(GetCanvasCenterY() - (fValue * (m_dDpMMX * m_fZoomFactor)));
        }

        public float GetPixelFromValueX(double fValue)
        {
            return m_eUnit == RalriDor.Inch ? (float)(GetCanvasCenterX() + ((fValue * m_dDpiX) * m_fZoomFactor)) : (float)(GetCanvasCenterX() + (fValue * (m_dDpMMX * m_fZoomFactor)));
        }

        public float GetPixelFromValueY(double fValue)
        {
            return m_eUnit == RalriDor.Inch ? (float)(GetCanvasCenterY() - (fValue * m_dDpiX * m_fZoomFactor)) : (float)(GetCanvasCenterY() - (fValue * (m_dDpMMX * m_fZoomFactor)));
        }

        public PointF_t GetPixelFromValue(LORDERIAPointEx ptVal)
        {
            return new PointF_t(GetPixelFromValueX(ptVal.X), GetPixelFromValueY(ptVal.Y));
        }

        public System.Drawing.PointF GetPixelFFromValue(LORDERIAPointEx ptVal)
        {
            return new System.Drawing.PointF(GetPixelFromValueX(ptVal.X), GetPixelFromValueY(ptVal.Y));
        }

        public System.Drawing.PointF GetPixelFFromValue(System.Drawing.PointF ptVal)
        {
            return new System.Drawing.PointF(GetPixelFromValueX(ptVal.X), GetPixelFromValueY(ptVal.Y));
        }

        public System.Drawing.PointF GetPixelFFromValue(PointVal_t ptVal)
        {
            return new System.Drawing.PointF(GetPixelFromValueX(ptVal.x), GetPixelFromValueY(ptVal.y));
        }

        /// <summary>
        /// Builds a new list of pixel PointF values in input order and does not alter the passed
        /// list. An empty list gives an empty result. Each element is cast to LORDERIAPointEx by
        /// the foreach, so an element of another type throws InvalidCastException.
        /// </summary>
        public ArrayList ToPixelFFromValue_LORDERIAPointEX(ref ArrayList ptValList_LORDERIAPointEx)
        {
            ArrayList PixelFPtList = new ArrayList();
            foreach (LORDERIAPointEx pt in ptValList_LORDERIAPointEx)
            {
                PixelFPtList.Add(new System.Drawing.PointF((float)GetPixelFromValueX(pt.X), (float)GetPixelFromValueY(pt.Y)));
            }
            return PixelFPtList;
        }

        private void PixelPointToValuePoint(ref PointF_t ptPixel, ref PointVal_t ptValue)
        {
            ptValue.x = GetValueFromPixelX(ptPixel.x);
            ptValue.y = GetValueFromPixelY(ptPixel.y);
        }

        private void PixelPointToValuePoint(ref PointVal_t ptValue, ref Point_t ptPixel)
        {
            // Adds 0.5 and truncates, which rounds half up for non-negative pixels. For negative
            // pixels the cast truncates toward zero, e.g. −2.7 becomes −2.
            ptPixel.x = (int)(0.5 + GetPixelFromValueX(ptValue.x));
            ptPixel.y = (int)(0.5 + GetPixelFromValueY(ptValue.y));
        }

        /// <summary>
        /// Despite the shared name, this overload converts world values to float pixels without
        /// rounding.
        /// </summary>
        private void PixelPointToValuePoint(ref PointVal_t ptValue, ref PointF_t ptPixel)
        {
            ptPixel.x = GetPixelFromValueX(ptValue.x);
            ptPixel.y = GetPixelFromValueY(ptValue.y);
        }

        public RalriDor GetUnit()
        {
            return m_eUnit;
        }

        /// <summary>
        /// Static, so the densities are shared by every instance. Dots per mm are derived from dots
        /// per inch through m_dConvFactor. The conversions here scale both axes by the X densities
        /// only.
        /// </summary>
        public static void SetDpi(double dDpiX, double dDpiY)
        {
            m_dDpiX = dDpiX;
            m_dDpiY = dDpiY;
            m_dDpMMX = m_dDpiX / m_dConvFactor;
            m_dDpMMY = m_dDpiY / m_dConvFactor;
        }

        public void SwitchUnit(RalriDor eNewUnit)
        {
            // Sets the label text that _DrawUnit shows in the corner panel.
            if (RalriDor.Inch == eNewUnit)
            {
                m_strUnitString = "inch";
            }
            else
            {
                m_strUnitString = "mm";
            }

            // The zoom is kept so the same factor can be reapplied once the unit and canvas are
            // rebuilt.
            double dbZoomFactor = m_fZoomFactor;
            double fDrawBoxArea = m_fDrawBoxArea;
            // Shapes and the draw-box size are converted only on an actual unit change. The checks
            // compare against the old m_eUnit, so that field must be updated after these branches.
            if (m_eUnit == RalriDor.Inch && eNewUnit == RalriDor.mm)
            {
                fDrawBoxArea *= m_dConvFactor;

                m_core.SwitchShapeUnit_All(eNewUnit);
                m_SelectionManager.RefreshBounds();
            }
            else if (m_eUnit == RalriDor.mm && eNewUnit == RalriDor.Inch)
            {
                fDrawBoxArea /= m_dConvFactor;

                m_core.SwitchShapeUnit_All(eNewUnit);
                m_SelectionManager.RefreshBounds();
            }

            // The unit is set before the canvas is rebuilt and the zoom is reapplied, so the grade
            // and ruler steps use the new unit's density.
            m_eUnit = eNewUnit;
            SetNewCanvasDim(fDrawBoxArea);
            SetPlotArea((float)fDrawBoxArea, (float)fDrawBoxArea);
            // A call with the current unit skips the conversions but still recenters, reapplies
            // the zoom and repaints.
            _ReCalcCanvas();
            SetZoomFactor(dbZoomFactor);

            // Invalidates the unit panel, the canvas and both rulers so they repaint with the new
            // unit.
            panel_Unit.Invalidate();
            pictureBox_Canvas.Invalidate();
            pictureBox_HorRuler.Invalidate();
            pictureBox_VerRuler.Invalidate();
        }

        /// <summary>
        /// Paints the corner unit label centered at (15, 15) on a 30-pixel band, using the centered
        /// format from _InitFront.
        /// </summary>
        private void _DrawUnit(ref Graphics gr)
        {
            gr.FillRectangle(Brushes.WhiteSmoke, 0, 0, panel_Unit.Width, 30);
            gr.DrawString(m_strUnitString, m_fontRuler, Brushes.Black, 15F, 15F, m_formatRuler);
        }

        /// <summary>
        /// Creates the ruler font and a center-aligned format. It must run before _DrawUnit or the
        /// ruler painters use m_fontRuler and m_formatRuler. NoClip lets the labels spill past
        /// their layout point.
        /// </summary>
        private void _InitFront()
        {
            m_fontRuler = new Font("system", 10);
            m_formatRuler = new StringFormat(StringFormatFlags.NoClip);
            m_formatRuler.Alignment = StringAlignment.Center;
            m_formatRuler.LineAlignment = StringAlignment.Center;

        }
        /// <summary>
        /// Paints the horizontal ruler: a 30-pixel band, a cursor line at the mouse X, and labelled
        /// ticks walking outward from 0 in each direction.
        /// </summary>
        private void _DrawHorRuler(ref Graphics gr)
        {
            gr.FillRectangle(Brushes.WhiteSmoke, 0, 0, pictureBox_HorRuler.Width, 30);
            gr.DrawLine(Pens.Black, m_ptMouseCurrent.x, 0, m_ptMouseCurrent.x, 30);
            float x = GetPixelFromValueX(0f);
            // World X at the left and right edges bounds the tick loops. For example, origin 100,
            // width 500 and 4 dots per mm give −25 to 100, so labels run 0 to 100 and 0 to −20 in
            // steps of 10.
            double dbLeft = GetValueFromPixelX(0);
            double dbRight = GetValueFromPixelX(pictureBox_HorRuler.Width);
            String strText = "0 " + m_strUnitString;
            float x2 = x, fHorStep = 0;
            double value = 0;
            // The loops advance only by m_fRulerStepBig and m_fRulerStepSmall, so both must be
            // positive, as set by ReCalcZoomGrade. If the origin lies right of the ruler, dbRight
            // is negative and this loop draws nothing.
            for (value = 0; value <= dbRight; value += m_fRulerStepBig)
            {
                strText = value.ToString(m_strFormatBig);
                x2 = GetPixelFromValueX(value);
                gr.DrawString(strText, m_fontRuler, Brushes.Black, x2, 5, m_formatRuler);
                gr.DrawLine(Pens.Black, x2, 15, x2, 30);

                int i = 0;
                // Draws eleven minor ticks from each major value to the next one inclusive. The
                // 6th tick, at the midpoint, is longer (from 17 instead of 20).
                for (double valueInner = value; valueInner <= value + m_fRulerStepBig; valueInner += m_fRulerStepSmall)
                {
                    fHorStep = GetPixelFromValueX(valueInner);
                    if (i == 5)
                        gr.DrawLine(Pens.Black, fHorStep, 17, fHorStep, 30);
                    else
                        gr.DrawLine(Pens.Black, fHorStep, 20, fHorStep, 30);

                    i++;
                }
            }

            // Gray baseline along the bottom edge up to the right edge's pixel, which is the ruler
            // width.
            x2 = GetPixelFromValueX(dbRight);
            gr.DrawLine(Pens.Gray, 0, 29, x2, 29);
            // Mirrors the positive pass toward the left edge. The zero label and tick are drawn
            // again here.
            for (value = 0; value >= dbLeft; value -= m_fRulerStepBig)
            {
                strText = value.ToString(m_strFormatBig);
                x2 = GetPixelFromValueX(value);
                gr.DrawString(strText, m_fontRuler, Brushes.Black, x2, 5, m_formatRuler);
                gr.DrawLine(Pens.Black, x2, 15, x2, 30);

                int i = 0;
                for (double valueInner = value; valueInner >= value - m_fRulerStepBig; valueInner -= m_fRulerStepSmall)
                {
                    fHorStep = GetPixelFromValueX(valueInner);
                    if (i == 5)
                        gr.DrawLine(Pens.Black, fHorStep, 17, fHorStep, 30);
                    else
                        gr.DrawLine(Pens.Black, fHorStep, 20, fHorStep, 30);

                    i++;
                }
            }
        }

        /// <summary>
        /// Paints the vertical ruler like the horizontal one, but with rotated labels and ticks
        /// along Y.
        /// </summary>
        private void _DrawVerRuler(ref Graphics gr)
        {
            gr.FillRectangle(Brushes.WhiteSmoke, 0, 0, 30, pictureBox_VerRuler.Height);
            gr.DrawLine(Pens.Black, 0, m_ptMouseCurrent.y, 30, m_ptMouseCurrent.y);
            float y = GetPixelFromValueY(0f);
            // Because Y is flipped, the bottom edge gives the smallest world value and the top
            // edge gives the largest.
            double dbLeft = GetValueFromPixelY(pictureBox_VerRuler.Height);
            double dbRight = GetValueFromPixelY(0);
            String strText = "0 " + m_strUnitString;
            float y2 = y, fHorStep = 0;
            double value = 0;
            for (value = 0; value <= dbRight; value += m_fRulerStepBig)
            {
                strText = value.ToString(m_strFormatBig);
                y2 = GetPixelFromValueY(value);
                // Moves the origin to the tick and turns it −90° so the label reads bottom to top.
                // ResetTransform after each label keeps the next translate absolute.
                gr.TranslateTransform(5, y2);
                gr.RotateTransform(-90);
                gr.DrawString(strText, m_fontRuler, Brushes.Black, 0, 3, m_formatRuler);
                gr.ResetTransform();
                gr.DrawLine(Pens.Black, 15, y2, 30, y2);

                int i = 0;
                for (double valueInner = value; valueInner <= value + m_fRulerStepBig; valueInner += m_fRulerStepSmall)
                {
                    fHorStep = GetPixelFromValueY(valueInner);
                    if (i == 5)
                        gr.DrawLine(Pens.Black, 17, fHorStep, 30, fHorStep);
                    else
                        gr.DrawLine(Pens.Black, 20, fHorStep, 30, fHorStep);

                    i++;
                }
            }

            // Gray line down the right side to the bottom edge's pixel, which is the ruler height.
            y2 = GetPixelFromValueY(dbLeft);
            gr.DrawLine(Pens.Gray, 29, 0, 29, y2);
            for (value = 0; value >= dbLeft; value -= m_fRulerStepBig)
            {
                strText = value.ToString(m_strFormatBig);
                y2 = GetPixelFromValueY(value);
                gr.TranslateTransform(5, y2);
                gr.RotateTransform(-90);
                gr.DrawString(strText, m_fontRuler, Brushes.Black, 0, 3, m_formatRuler);
                gr.ResetTransform();
                gr.DrawLine(Pens.Black, 15, y2, 30, y2);
                int i = 0;
                for (double valueInner = value; valueInner >= value - m_fRulerStepBig; valueInner -= m_fRulerStepSmall)
                {
                    fHorStep = GetPixelFromValueY(valueInner);
                    if (i == 5)
                        gr.DrawLine(Pens.Black, 17, fHorStep, 30, fHorStep);
                    else
                        gr.DrawLine(Pens.Black, 20, fHorStep, 30, fHorStep);

                    i++;
                }
            }
        }

        /// <summary>
        /// Paints both rulers, each on its own Graphics.
        /// </summary>
        private void _DrawRuler(ref Graphics grHorRuler, ref Graphics grVerRuler)
        {
            _DrawHorRuler(ref grHorRuler);
            _DrawVerRuler(ref grVerRuler);
        }

        /// <summary>
        /// Paints the canvas layer: the camera ROI frame, the vision template or background image,
        /// then the grid, plot frame, axes and edge marks. The entity list is reloaded from m_core
        /// on every paint.
        /// </summary>
        private void _DrawCanvas(ref Graphics gr)
        {
            //刷新画布列表
            if (entyList.Count > 0)
                entyList.Clear();
            m_core.GetAllEntities(ref entyList);

            // The ROI frame is drawn only while the camera dialog exists and a background image is
            // loaded. It outlines the image's destination rectangle in pixels truncated to int.
            if (dlgCameraSetting != null)
            {
                if (m_structBgImage.theImg != null)
                {
                    RoiRectPt[0].X = (int)m_structBgImage.nDestPosX_pixel;
                    RoiRectPt[0].Y = (int)m_structBgImage.nDestPoxY_pixel;

                    RoiRectPt[1].X = (int)(RoiRectPt[0].X + m_structBgImage.nDestWidth_pixel);
                    RoiRectPt[1].Y = RoiRectPt[0].Y;

                    RoiRectPt[2].X = (int)(RoiRectPt[0].X + m_structBgImage.nDestWidth_pixel);
                    RoiRectPt[2].Y = (int)(RoiRectPt[0].Y + m_structBgImage.nDestHeight_pixel);


                    RoiRectPt[3].X = RoiRectPt[0].X;
                    RoiRectPt[3].Y = (int)(RoiRectPt[0].Y + m_structBgImage.nDestHeight_pixel);

                    gr.DrawLine(PRoi, RoiRectPt[0], RoiRectPt[1]);
                    gr.DrawLine(PRoi, RoiRectPt[1], RoiRectPt[2]);
                    gr.DrawLine(PRoi, RoiRectPt[2], RoiRectPt[3]);
                    gr.DrawLine(PRoi, RoiRectPt[3], RoiRectPt[0]);
                }
            }


            // During template capture only the template border is drawn. Otherwise the background
            // image is drawn, and DrawVisionMatchResult is called once for each selected template
            // entry across all shapes.
            if (bTimer_VisionPara && GlobalManager.VisionModuleData.m_GetTemplate)
            {
                DrawVisionTemplateBorder_SetTemplate(ref gr);
            }
            else
            {
                if (entyList.Count > 0)
                {
                    _DrawBgImage(ref gr);//加载背景图像
                    foreach (LorderiaShape eShape in entyList)
                    {
                        for (int i = 0; i < eShape.VisionTemplateDataList.Count; i++)
                        {
                            if (eShape.VisionTemplateDataList[i].bSelected)
                            {
                                DrawVisionMatchResult(ref gr);
                            }
                        }
                    }
                }
                else
                {
                    _DrawBgImage(ref gr);//加载背景图像
                }
            }
            // Pixel bounds of the plot area: x is the left edge and y the right edge, while x1 is
            // the top and y1 the bottom because of the Y flip.
            float x = GetPixelFromValueX(-m_szfPlotArea.cx);
            float y = GetPixelFromValueX(m_szfPlotArea.cx);

            float x1 = GetPixelFromValueY(m_szfPlotArea.cy);
            float y1 = GetPixelFromValueY(-m_szfPlotArea.cy);

            float width = y - x;
            float height = y1 - x1;

            // The grid spacing is a system setting in mm, divided by m_dConvFactor for inch mode.
            double dAngle = m_eUnit == RalriDor.mm ? GlobalManager.HM_GlobalData._SystemParam.m_GridSpace : GlobalManager.HM_GlobalData._SystemParam.m_GridSpace / m_dConvFactor;

            double STD = dAngle;
            // A floor of 0.001 keeps the grid loop step positive, so a zero or negative setting
            // cannot make the loops endless.
            if (STD < 0.001)
            {
                STD = 0.001;
            }
            //绘制画板边框
            if (!m_bVisionMode && (m_bDiaplay_BackGroud && m_bDrawShapeData || EEditMode.Insert == m_eEditMode))
            {
                //非视觉校正状态下，显示内部背景或插入时不绘制边框
            }
            else
            {
                //绘制栅格
                Pen p1 = new Pen(Color.Gray, 1.0f);
                p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                // Each grid loop starts at 0 and steps outward, so a line always passes through
                // the origin. The line at 0 is drawn twice.
                switch (m_eCanvasGridType)
                {
                    case ENUM_CanvasGridType.ENUM_CanvasGridType_None:
                        break;
                    case ENUM_CanvasGridType.ENUM_CanvasGridType_Dot:
                        // Draws a 2×2 square at every grid point of the square ±m_fDrawBoxArea.
                        // The count grows quadratically, e.g. area 50 with spacing 1 gives 101² =
                        // 10201 squares.
                        for (double i = -m_fDrawBoxArea; i <= m_fDrawBoxArea; i += STD)
                        {
                            for (double j = -m_fDrawBoxArea; j <= m_fDrawBoxArea; j += STD)
                            {
                                gr.FillRectangle(Brushes.Gray, GetPixelFromValueX(i) - 1, GetPixelFromValueY(j) - 1,
                                    2, 2);
                            }
                        }
                        break;
                    case ENUM_CanvasGridType.ENUM_CanvasGridType_HorLine:
                        // This type draws lines of constant X, spanning the plot height.
                        for (double i = 0; i >= -m_fDrawBoxArea; i -= STD)
                        {
                            gr.DrawLine(p1, GetPixelFromValueX(i), GetPixelFromValueY(m_szfPlotArea.cy), GetPixelFromValueX(i), GetPixelFromValueY(-m_szfPlotArea.cy));
                        }
                        for (double i = 0; i <= m_fDrawBoxArea; i += STD)
                        {
                            gr.DrawLine(p1, GetPixelFromValueX(i), GetPixelFromValueY(m_szfPlotArea.cy), GetPixelFromValueX(i), GetPixelFromValueY(-m_szfPlotArea.cy));
                        }
                        break;
                    case ENUM_CanvasGridType.ENUM_CanvasGridType_VerLine:
                        // This type draws lines of constant Y, spanning the plot width.
                        for (double j = 0; j >= -m_fDrawBoxArea; j -= STD)
                        {
                            gr.DrawLine(p1, GetPixelFromValueX(-m_szfPlotArea.cx), GetPixelFromValueY(j), GetPixelFromValueX(m_szfPlotArea.cx), GetPixelFromValueY(j));
                        }
                        for (double j = 0; j <= m_fDrawBoxArea; j += STD)
                        {
                            gr.DrawLine(p1, GetPixelFromValueX(-m_szfPlotArea.cx), GetPixelFromValueY(j), GetPixelFromValueX(m_szfPlotArea.cx), GetPixelFromValueY(j));
                        }
                        break;
                    case ENUM_CanvasGridType.ENUM_CanvasGridType_VHLine:
                        for (double j = 0; j >= -m_fDrawBoxArea; j -= STD)
                        {
                            gr.DrawLine(p1, GetPixelFromValueX(-m_szfPlotArea.cx), GetPixelFromValueY(j), GetPixelFromValueX(m_szfPlotArea.cx), GetPixelFromValueY(j));
                        }
                        for (double j = 0; j <= m_fDrawBoxArea; j += STD)
                        {
                            gr.DrawLine(p1, GetPixelFromValueX(-m_szfPlotArea.cx), GetPixelFromValueY(j), GetPixelFromValueX(m_szfPlotArea.cx), GetPixelFromValueY(j));
                        }
                        for (double i = 0; i >= -m_fDrawBoxArea; i -= STD)
                        {
                            gr.DrawLine(p1, GetPixelFromValueX(i), GetPixelFromValueY(m_szfPlotArea.cy), GetPixelFromValueX(i), GetPixelFromValueY(-m_szfPlotArea.cy));
                        }
                        for (double i = 0; i <= m_fDrawBoxArea; i += STD)
                        {
                            gr.DrawLine(p1, GetPixelFromValueX(i), GetPixelFromValueY(m_szfPlotArea.cy), GetPixelFromValueX(i), GetPixelFromValueY(-m_szfPlotArea.cy));
                        }
                        break;
                }
                gr.DrawRectangle(p1, x, x1, width, height);

                p1.Color = Color.Red;

                // The same dotted pen, now red, draws the X and Y axes through the origin across
                // the whole canvas.
                gr.DrawLine(p1, 0, GetPixelFromValueY(0f), pictureBox_Canvas.Width, GetPixelFromValueY(0f));
                gr.DrawLine(p1, GetPixelFromValueX(0f), 0, GetPixelFromValueX(0f), pictureBox_Canvas.Height);

                float fMarkSize = 5;
                Brush bClrCanvasMark = Brushes.Gray;

                // A 5-pixel gray strip down the right edge, shifted 5 down, and one along the
                // bottom edge, shifted 5 right.
                x = GetPixelFromValueX(m_szfPlotArea.cx);
                x1 = GetPixelFromValueY(m_szfPlotArea.cy);
                gr.FillRectangle(bClrCanvasMark, x, (x1 + fMarkSize), fMarkSize, height);
                x = GetPixelFromValueX(-m_szfPlotArea.cx);
                x1 = GetPixelFromValueY(-m_szfPlotArea.cy);
                gr.FillRectangle(bClrCanvasMark, x + fMarkSize, x1, width, fMarkSize);
            }
        }

        /// <summary>
        /// Draws every shape through m_core. A wait cursor is shown during drawing, except in
        /// point-edit mode, where the cursor is left alone.
        /// </summary>
        private void _DrawData(ref Graphics g)
        {
            if (m_eEditMode != EEditMode.PointEdit)
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            m_core.DrawAll(g);

            if (m_eEditMode != EEditMode.PointEdit)
                this.Cursor = System.Windows.Forms.Cursors.Default;

            //绘制画板内容完成

        }

        /// <summary>
        /// Full canvas paint: it sizes the plot area to what is visible, then draws the canvas
        /// layer and then the shapes, so shapes appear on top.
        /// </summary>
        private void _DrawAll_Canvas(ref Graphics grCanvas)
        {
            Stopwatch timerCF = new Stopwatch();
            timerCF.Start();

            // 定义画板的图形绘制区域
            {
                // The ruler sizes serve as the visible extent, giving the world bounds of the
                // view.
                double Y1 = GetValueFromPixelY(pictureBox_VerRuler.Height);
                double Y0 = GetValueFromPixelY(0);
                double X0 = GetValueFromPixelX(0);
                double X1 = GetValueFromPixelX(pictureBox_HorRuler.Width);
                // The largest absolute world coordinate on any edge becomes the half-size of a
                // square plot area. For example, X −25 to 100 and Y −50 to 60 give 100.
                m_fDrawBoxArea = Math.Max(Math.Max(Math.Abs(Y1), Math.Abs(Y0)), Math.Max(Math.Abs(X0), Math.Abs(X1)));
                // The plot area is capped at the global maximum, e.g. 100 becomes 80 if the cap is
                // 80.
                if (m_fDrawBoxArea >= GlobalManager.HM_GlobalData.m_fDrawBoxArea)
                {
                    m_fDrawBoxArea = GlobalManager.HM_GlobalData.m_fDrawBoxArea;
                }
                SetPlotArea((float)m_fDrawBoxArea, (float)m_fDrawBoxArea);
            }

            _DrawCanvas(ref grCanvas);

            _DrawData(ref grCanvas);

            timerCF.Stop();

            TimeSpan timespan = timerCF.Elapsed;
        }

        /// <summary>
        /// Recenters the origin on the resized canvas, then repaints it.
        /// </summary>
        private void _OnCanvas_SizeChanged(ref object sender, ref EventArgs e)
        {
            _ReCalcCanvas();
            pictureBox_Canvas.Invalidate();
            UnlockCurrectImage();
        }

        #region 绘制3D实体预览图

        /// <summary>
        /// When enabled globally and a bitmap exists, it draws the 3D preview with its top-left
        /// corner at the world point current3D. The size is width3D × height3D converted to pixels
        /// at the current zoom.
        /// </summary>
        private void draw3DshapePic(System.Drawing.Graphics g)
        {
            if (GlobalManager.HM_GlobalData.BDisplay3DPicTo2DView)
            {
                {
                    if (bmp3Dshape != null)
                    {
                        g.DrawImage(bmp3Dshape, GetPixelFromValueX(current3D.X), GetPixelFromValueY(current3D.Y),
                            Unit_mm_to_pixel(width3D), Unit_mm_to_pixel(height3D));
                    }
                }
            }
        }
        #endregion
    }
}
