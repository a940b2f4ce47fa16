/*
 * Edits a 256-level gray-level energy profile as a bar graph. Each GrayLevelValue in energyProfile
 * holds one level's energy. The user either fixes that value or, when OverlapEnabled is set,
 * RefreshValues usually interpolates it linearly between the nearest fixed neighbours. The mouse
 * handlers map canvas pixels to a bar index (8 pixels per bar) and a value from 0 to 1, update the
 * dragged bar and redraw. Draw paints the bars, grid and crosshair. FillDataGrid binds the same
 * GrayLevelValue objects to a grid, so grid edits land in the profile. The first mouse move
 * derives the pixel scales from the bounds stored by SetBackground.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Lorderia.Framework.Shapes;
using System.Windows.Forms;
using System.Globalization;
using Lorderia.Framework.Serialize;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;

namespace DrataTix.RasterImageEnergyProfileEditor
{
	/// <summary>
	/// energyProfile is kept in intensity order, with position i holding gray level i.
	/// RefreshValues, DrawBars and the mouse code all index it by position and rely on that order.
	/// </summary>
	public class BarGraphEnergyProfileObject : IEnergyProfileObject,IDisposable ,IBarGraphEnergyProfileServices
	{
		private bool isDisposed = false;
	    public event EventHandler DataModified;
	    /// <summary>
	    /// This one flag backs both AcceptUpdate and AcceptDataGridChanges.
	    /// </summary>
	    private bool acceptDataGridChanges = true;
        /// <summary>
        /// True from a mouse-down on a bar's top edge until mouse-up; while it is false, a
        /// left-button move changes no value.
        /// </summary>
        private bool barDraggingStarted;
        private BindingSource bindingSource;
        /// <summary>
        /// One entry per gray level, in intensity order. The first constructor creates 256 entries;
        /// the second creates as many as the converted points give.
        /// </summary>
        private List<GrayLevelValue> energyProfile;
	    /// <summary>
	    /// Gray levels present in the image. They are drawn in their own colours, they are the only
	    /// rows listed when FillDataGrid gets showAll false, and they serve as fallback
	    /// interpolation anchors.
	    /// </summary>
	    private int[] usedGrayLevels;
        private string description;

        /// <summary>
        /// -1 marks the two scales and mainPicBoxHeight as not yet computed; the first
        /// DrawPadMouseMove fills in all three.
        /// </summary>
        private float scaleX = -1;
        private float scaleY = -1;
        /// <summary>
        /// The plot occupies canvas rows 7 to 263 (start 7 plus height 256), so a value v sits at
        /// row 263 - 256v. The literal 263 in the mouse and bar code is this bottom row.
        /// </summary>
        private int mainViewStartLocationX = 64;
        private int mainViewStartLocationY = 7;
        private int mainViewHeight = 256;
        private int mainPicBoxHeight = -1;
        /// <summary>
        /// Each gray level gets an 8-pixel column, so the bar index is mouse X / 8, and 256 bars
        /// span 2048 pixels.
        /// </summary>
        private int pixelsPerBar = 8;
        private PointF currentMousePoint;
        private Font gridLableFont = new Font("Arial", 8);
        private Font gridCoordinateFont = new Font("Arial", 6);
        private Pen gridDrawingPen ;
        private Brush fontBrush ;
         private float minimumX;
        private float maximumX;
        private float minimumY;
        private float maximumY;
        /// <summary>
        /// A press counts as being on a bar's top edge when it is within twice this radius, that is
        /// 6 pixels.
        /// </summary>
        private int editingCircleRadius = 3;

        private SolidBrush existingGrayLevelBrush =new SolidBrush( Color.FromArgb( 49,125,240));
        private SolidBrush existingGrayLevelSelectBrush = new SolidBrush(Color.FromArgb(191,80,55 ));
        private SolidBrush nonExistingGrayLevelBrush = new SolidBrush(Color.FromArgb( 202,209,218));
        private SolidBrush nonExistingGrayLevelSelectBrush = new SolidBrush(Color.FromArgb(191, 80, 55));
        private Pen transpearentBlackPen = new Pen(Color.FromArgb(80, Color.Red), 0);
        /// <summary>
        /// Index of the bar being pressed or dragged, or -1 when none; DrawBars highlights it.
        /// </summary>
        private int selectedBar = -1;
        private SolidBrush indicatorBrush = new SolidBrush(Color.FromArgb(255, 17, 227));
        private int indicatorHeight = 8;
        private Pen blackPen = new Pen(Color.FromArgb(159,164,175), 0);

         #region IEnergyProfileObject Members

        /// <summary>
        /// Gets or sets the accept update.
        /// </summary>
        /// <value>The accept update.</value>
        public Boolean AcceptUpdate
        {
            get
            {
                return acceptDataGridChanges;
            }
            set
            {
                acceptDataGridChanges = value;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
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
        /// Gets the edit mode.
        /// </summary>
        /// <value>The edit mode.</value>
        public EnergyProfileEditMode EditMode
        {
            get
            {
                return EnergyProfileEditMode.Bar;
            }
        }

        #endregion

        #region IEnergyProfileObject Members

        /// <summary>
        /// Gets the current point.
        /// </summary>
        /// <value>The current point.</value>
        public PointF CurrentPoint
        {
            get
            {
                // X is scaled by scaleX and floored. With an X range of 0..255 on a 2048-pixel
                // canvas, scaleX is 256 / 2048 = 0.125, so pixel 100 gives 12, the same bar as 100
                // / 8. Y has the plot's bottom offset removed and is then scaled. A 270-pixel
                // canvas, a Y range of 0..1 and a stored Y of 135 give (135 - 7) / 256 = 0.5.
                // Before the first mouse move the scales are still -1.
                return new PointF((float)Math.Floor(currentMousePoint.X * scaleX),(currentMousePoint.Y - (mainPicBoxHeight - mainViewHeight - mainViewStartLocationY)) * scaleY);
            }
        }

        /// <summary>
        /// Draws the pad mouse down.
        /// </summary>
        /// <param name="pictureBoxCanvas">The picture box canvas.</param>
        public void DrawPadMouseDown(PictureBox pictureBoxCanvas,MouseEventArgs e ,Point absoluteLocation)
        {
            // Integer division: pixels 0 to 7 are bar 0, pixels 8 to 15 are bar 1.
            int selectedBar = e.X / pixelsPerBar ;

            if (e.Button== MouseButtons.Left)
            {
               this.selectedBar = selectedBar;

               // A drag starts only when the press lands near the bar's top edge; a press anywhere
               // else still selects and highlights the bar.
               barDraggingStarted = OnBarEditingHotSpot(e.Y, selectedBar);

               if (barDraggingStarted)
                {
                    float[] yCoordinates = GetEnergyValues();
                    // Screen row of the bar's top edge: a value of 0.5 gives 263 - 128 = 135.
                    int oldY = (int)(263 - yCoordinates[selectedBar] * 256);
                    int offsetY = e.Y - oldY;
                    // Moves the system cursor by the press's distance from the bar top, so the
                    // pointer snaps onto the edge. With the top at row 135 and a press at row 139,
                    // the cursor moves up 4 pixels.
                    Cursor.Position = new Point(Cursor.Position.X, Cursor.Position.Y - offsetY);
                    // The next left-button move, which the snap itself can cause, is skipped so
                    // that the pre-snap position is not applied as a value.
                    jstClicked = true;
                }
            }

            // Repaints so that the selection colour shows.
            pictureBoxCanvas.Invalidate();
        }

        /// <summary>
        /// Set by a press that starts a drag; cleared by the first move that follows with the left
        /// button held.
        /// </summary>
        private bool jstClicked = false;
        /// <summary>
        /// Draws the pad mouse move.
        /// </summary>
        /// <param name="pictureBoxCanvas">The picture box canvas.</param>
        public void DrawPadMouseMove(PictureBox pictureBoxCanvas,MouseEventArgs e)
        {
            //Do scaling.
            if (scaleX == -1 && scaleY == -1 && mainPicBoxHeight == -1)
            {
                // Computed once, on the first move, and never recomputed afterwards. An X range of
                // 0..255 gives 256 / width units per pixel, and a Y range of 0..1 gives 1 / 256
                // per pixel. The canvas height is captured at the same moment.
                scaleX = (maximumX - minimumX + 1)/pictureBoxCanvas.ClientRectangle.Width ;
                scaleY = (maximumY - minimumY)/mainViewHeight ;
                mainPicBoxHeight = pictureBoxCanvas.ClientRectangle.Height;
            }

            // Flips Y so that it grows upward from the canvas bottom.
            currentMousePoint = (PointF)new Point(e.X, pictureBoxCanvas.ClientRectangle.Height - e.Y);

            {
                // Clamps the flipped Y to the plot band. On a 270-pixel canvas that band is 7 to
                // 263, so dragging past either edge pins the value to 0 or 1.
                if (currentMousePoint.Y <= pictureBoxCanvas.ClientRectangle.Height - mainViewHeight  - mainViewStartLocationY)
                {
                    currentMousePoint.Y = pictureBoxCanvas.ClientRectangle.Height - mainViewHeight - mainViewStartLocationY ;
                }
                else if (currentMousePoint.Y >= pictureBoxCanvas.ClientRectangle.Height - mainViewStartLocationY)
                {
                    currentMousePoint.Y = pictureBoxCanvas.ClientRectangle.Height - mainViewStartLocationY;
                }
            }

            #region 

            {
                // With no button held, only the cursor changes, showing where a drag could start.
                if (e.Button == MouseButtons.None)
                {
                    // These locals shadow the fields, so the hover test never changes the drag
                    // selection.
                    int pixelsPerBar = 8;
                    int selectedBar = e.X / pixelsPerBar;

                    if (OnBarEditingHotSpot(e.Y, selectedBar))
                    {
                        pictureBoxCanvas.Cursor = Cursors.SizeNS;
                    }
                    else
                    {
                        pictureBoxCanvas.Cursor = Cursors.Default;
                    }

                    pictureBoxCanvas.Invalidate();
                }
                else if (e.Button == MouseButtons.Left)
                {
                    if (barDraggingStarted)	// Cursor is on hot spot
                    {
                        // Swallows the first move after the cursor snap made in DrawPadMouseDown.
                        if (jstClicked)
                        {
                            jstClicked = false;
                        }
                        else
                        {
                            pictureBoxCanvas.Cursor = Cursors.SizeNS;

                            // Normalises the clamped Y to 0..1. On the 270-pixel canvas, a stored
                            // Y of 199 gives (199 - 7) / 256 = 0.75.
                            float y = (currentMousePoint.Y - (mainPicBoxHeight - mainViewHeight - mainViewStartLocationY)) / mainViewHeight;

                            // Uses the bar chosen at mouse-down, not the one now under the
                            // pointer, so drifting sideways keeps editing the same bar.
                            UpdateEnergyProfileInBarmode(y, selectedBar);
                        }
                    }
                    else
                    {
                        pictureBoxCanvas.Cursor = Cursors.Default;
                    }

                    // Refresh paints immediately so the bar follows the drag; the other branches
                    // only invalidate.
                    pictureBoxCanvas.Refresh();
                }
                else
                {
                    pictureBoxCanvas.Cursor = Cursors.Default;
                    pictureBoxCanvas.Invalidate();
                }
            }

            #endregion
        }

        /// <summary>
        /// Draws the pad mouse up.
        /// </summary>
        /// <param name="pictureBoxCanvas">The picture box canvas.</param>
        public void DrawPadMouseUp(PictureBox pictureBoxCanvas,MouseEventArgs e)
        {
            // Ends any drag and clears the highlight. The canvas is not invalidated here, so the
            // highlight stays visible until the next repaint.
            selectedBar = -1;
            barDraggingStarted = false;
        }

        /// <summary>
        /// Sets the background.
        /// </summary>
        /// <param name="pictureBoxBackground">The picture box background.</param>
        /// <param name="pictureBoxCanvas">The picture box canvas.</param>
        /// <param name="minimumX">The minimum X.</param>
        /// <param name="maximumX">The maximum X.</param>
        /// <param name="minimumY">The minimum Y.</param>
        /// <param name="maximumY">The maximum Y.</param>
        /// <param name="unitLengthY">The unit length Y.</param>
        /// <param name="axisXName">Name of the axis X.</param>
        /// <param name="axisYName">Name of the axis Y.</param>
        public void SetBackground(PictureBox pictureBoxBackground, PictureBox pictureBoxCanvas, int[] presentGrayLevels, float minimumX, float maximumX, float minimumY, float maximumY, 
            float unitLengthY, string axisXName, string axisYName)
        {
            #region Argument to class variable.

            // Stored for the scaling done on the first mouse move and for the MinimumY and
            // MaximumY properties.
            this.minimumX = minimumX;
            this.maximumX = maximumX;
            this.minimumY = minimumY;
            this.maximumY = maximumY;

            // Replacing the used levels changes bar colours, grid filtering and interpolation
            // fallbacks from now on.
            this.usedGrayLevels = presentGrayLevels;

            #endregion

            #region Background
            {
                float coordinateDashLineLength = 5;
                float coordinateStringHalfLength = 5;

                // Only the Y-axis ticks, their labels and the axis title are painted into this
                // bitmap, which becomes the background box's image.
                Bitmap backGround = new Bitmap(pictureBoxBackground.Width, pictureBoxBackground.Height);
                Graphics bkg_g = Graphics.FromImage(backGround);
                bkg_g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                // One tick per unitLengthY, from 0 up to the Y range: a range of 1 with a unit of
                // 0.25 gives 5 ticks.
                for (int i = 0; i <= (int)((maximumY - minimumY) / unitLengthY); i++)
                {
                    float axisY = unitLengthY * i;
                    // Pixel height of the tick above the plot bottom. In the example the ticks
                    // land 0, 64, 128, 192 and 256 pixels up, which is rows 263 down to 7.
                    float coordinateX = axisY * (mainViewHeight / (maximumY - minimumY));
                    bkg_g.DrawLine(gridDrawingPen, mainViewStartLocationX,
                        mainViewStartLocationY + mainViewHeight - coordinateX,
                        mainViewStartLocationX - coordinateDashLineLength,
                        mainViewStartLocationY + mainViewHeight - coordinateX);

                    float coordinateStringHalfShift = 4;
                    // Rough label width at 5 pixels per character, used to right-align the text
                    // left of the tick. The labels show multiples of the unit starting at 0, not
                    // offset by minimumY.
                    float coordinateStringShift = axisY.ToString(CultureInfo.CurrentCulture).Length * coordinateStringHalfLength;
                    bkg_g.DrawString(axisY.ToString(CultureInfo.CurrentCulture), gridCoordinateFont,
                        fontBrush, new PointF(mainViewStartLocationX - coordinateStringShift - 5,
                        mainViewStartLocationY + mainViewHeight - coordinateX - coordinateStringHalfShift));
                }

                // Rotating 90 degrees and then negating both axes is a net quarter turn the other
                // way, so the title runs bottom to top. The given point maps to x = 15 and y = 135
                // plus half the estimated length, which centres the title on row 135, the middle
                // of the plot.
                bkg_g.RotateTransform(90, MatrixOrder.Append);
                bkg_g.ScaleTransform(-1, -1, MatrixOrder.Append);
                bkg_g.DrawString(axisYName, gridLableFont,
                    fontBrush, new PointF(-(mainViewHeight / 2 + mainViewStartLocationY + axisYName.Length * coordinateStringHalfLength / 2), 15));

                pictureBoxBackground.Image = backGround;
            }
            #endregion		// Bk.
        }

        #endregion

        /// <summary>
        /// Called when [bar editing hot spot].
        /// </summary>
        /// <param name="mouseY">The mouse Y.</param>
        /// <param name="selectedBar">The selected bar.</param>
        /// <returns></returns>
        private bool OnBarEditingHotSpot(int mouseY, int selectedBar)
        {
            // Converts the screen row to a height above the plot bottom: 263 - mouseY.
            float trueY = 256 - mouseY + mainViewStartLocationY;

            // True within 6 pixels of the bar top. A value of 0.5 (top at height 128) accepts
            // heights 122 to 134, which are rows 129 to 141.
            return (trueY >= 0 && trueY <= 256 &&
            Math.Abs(GetEnergyValues()[selectedBar] * 256 - trueY) <= editingCircleRadius * 2);
        }

        #region IEnergyProfileObject Members

        /// <summary>
        /// Paints the bars first, then the grid lines over them, then the crosshair on top. Each
        /// helper resets the transform before setting its own.
        /// </summary>
        public void Draw(Graphics graphics, PictureBox pictureBoxCanvas)
        {
            int pixelsPerBar = 8;

            float scaleY = 7;

                graphics.ScaleTransform(1, -256);

                graphics.TranslateTransform(0, -1 - scaleY / 256);

                DrawBars( graphics, GetEnergyValues(), pixelsPerBar);

                DrawBarGrids(graphics, pictureBoxCanvas);

                DrawSupports(graphics, pictureBoxCanvas);
        }

        #endregion

        #region private Draw methods

        /// <summary>
        /// Draws vertical lines at each bar boundary, with a gray-level label every 4 bars, then
        /// horizontal lines at quarter values.
        /// </summary>
        private void DrawBarGrids(Graphics g, PictureBox pictureBoxCanvas)
        {
            g.ResetTransform();

            int pixelsPerBar = 8;

            int barShow = 4;
            {
                int offset = 0;
                int barIndex = 0;

                // Runs across the canvas width. On a 2048-pixel canvas it draws 256 boundaries and
                // labels 0, 4, ..., 252.
                while (offset < pictureBoxCanvas.Width)
                {
                    g.DrawLine(gridDrawingPen, new PointF(offset, 0), new PointF(offset, 1 ));
                    if (barIndex % barShow == 0)
                    {
                        string grayLevel = barIndex.ToString(CultureInfo.CurrentCulture);
                        // Labels are drawn in plain pixels at row 265, just below the plot bottom.
                        g.ResetTransform();
                        g.DrawString(grayLevel, gridCoordinateFont, fontBrush, new PointF( offset,  265 ));

                        float scaleY = 7;

                        // Rebuilt after each label. Translating and then scaling maps y to 263 -
                        // 256y, so value 0 is row 263, value 1 is row 7, and a line from 0 to 1
                        // spans the whole plot.
                        g.ScaleTransform(1, -256);
                        g.TranslateTransform(0, -1 - scaleY / 256);
                    }

                    barIndex++;
                    offset += pixelsPerBar;
                }
            }

            float step = 0.25f;

            // 0.25 is exact in binary, so pos reaches exactly 1 and five lines are drawn, at rows
            // 263, 199, 135, 71 and 7.
            for (float pos = 0; pos <= 1; pos += step)
            {
                g.DrawLine(gridDrawingPen, new PointF(0, pos), new PointF(pictureBoxCanvas.Width, pos));
            }
        }

        /// <summary>
        /// Draws one bar per entry of yCoordinates and reads energyProfile at the same index, so
        /// the profile must hold at least that many entries.
        /// </summary>
        private void DrawBars(Graphics g, float[] yCoordinates, int pixelsPerBar)
        {
            g.ResetTransform();

            // Flips Y around row 263 (y maps to 263 - y), so a rectangle from 0 to value * 256
            // grows upward from the plot bottom.
            g.ScaleTransform(1, -1);
             g.TranslateTransform(0, -263);

            for (int i = 0; i < yCoordinates.Length; i++)
            {
                // The fill colour depends on whether the level is present in the image and whether
                // it is the selected bar.
                if (PixelEnergyProfileEditingHelper.ContainsValue(usedGrayLevels, i))
                {
                    //Gray level present.
                    if (selectedBar == i)
                    {
                        g.FillRectangle(existingGrayLevelSelectBrush ,
                            i * pixelsPerBar, 0, pixelsPerBar, yCoordinates[i] * 256);

                    }
                    else
                    {
                        g.FillRectangle(existingGrayLevelBrush,
                            i * pixelsPerBar, 0, pixelsPerBar, yCoordinates[i] * 256);
                    }
                }
                else
                {
                    //Gray level does not exist.
                    if (selectedBar == i)
                    {
                        g.FillRectangle(nonExistingGrayLevelSelectBrush,
                            i * pixelsPerBar, 0, pixelsPerBar, yCoordinates[i] * 256);

                    }
                    else
                    {
                        g.FillRectangle(nonExistingGrayLevelBrush,
                            i * pixelsPerBar, 0, pixelsPerBar, yCoordinates[i] * 256);
                    }
                }

                g.DrawRectangle(blackPen ,i * pixelsPerBar, 0, pixelsPerBar, yCoordinates[i] * 256);

                // Marks each fixed (not auto-calculated) level with a small square at the plot's
                // top edge, from y 256 to 264 in this flipped space.
                if (!energyProfile[i].OverlapEnabled)
                {
                    g.FillRectangle(indicatorBrush, 
                        i * pixelsPerBar, 256,
                        indicatorHeight, indicatorHeight);
                }
            }
        }

        /// <summary>
        /// Draws a crosshair through the stored mouse point. The transform undoes the Y flip made
        /// in DrawPadMouseMove, so the lines pass through the pointer, vertically clamped to the
        /// plot band.
        /// </summary>
        private void DrawSupports(Graphics g, PictureBox pictureBoxCanvas)
        {
            g.ResetTransform();

            g.ScaleTransform(1, -1, MatrixOrder.Append);
            g.TranslateTransform(0, pictureBoxCanvas.ClientRectangle.Height, MatrixOrder.Append);

            float currentPointX = this.currentMousePoint.X;
            float currentPointY = this.currentMousePoint.Y;

            g.DrawLine(transpearentBlackPen, 0,
                currentPointY, pictureBoxCanvas.ClientRectangle.Width,
                currentPointY);

            g.DrawLine(transpearentBlackPen, currentPointX, 0,
                currentPointX, pictureBoxCanvas.ClientRectangle.Height);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Rebuilds the profile from curve points, with one fixed entry per value the helper
        /// returns. No entry is auto-calculated, so RefreshValues leaves the converted values
        /// unchanged.
        /// </summary>
        private void RecreateEnergyProfile(IList<LorderiaPoint> points)
        {
            energyProfile = new List<GrayLevelValue>();

            float[] barDatas = PixelEnergyProfileEditingHelper.ConvertEnergyProfileToPoints(points);

            // Walking backwards and inserting at 0 leaves position i holding intensity i.
            for (int i = barDatas.Length - 1; i >= 0; i--)
            {
                GrayLevelValue pair = new GrayLevelValue(this);
                pair.EnergyValue = barDatas[i];
                pair.IntensityValue = i;
                pair.OverlapEnabled = false;
                energyProfile.Insert(0, pair);
            }

            RefreshValues();
        }

        /// <summary>
        /// Updates the energy profile in barmode.
        /// </summary>
        /// <param name="y">The y.</param>
        /// <param name="index">The index.</param>
        private void UpdateEnergyProfileInBarmode(float y, int index)
        {
            // A dragged bar becomes fixed, so it anchors the interpolation of the auto levels
            // around it, which RefreshValues then recomputes.
            energyProfile[index].EnergyValue = y;
            energyProfile[index].OverlapEnabled = false;
            RefreshValues();
        }

        /// <summary>
        /// Recalculates the energy values of the auto-calculated gray levels.
        /// </summary>
        private void RefreshValues()
        {
            // Each auto-calculated entry gets a value interpolated between two anchors found by
            // scanning outward from it. While both scans stop at fixed entries, only fixed values
            // are read, so the result does not depend on this loop's direction.
            for (int i = energyProfile.Count - 1; i >= 0; i--)
            {
                GrayLevelValue graylevel = energyProfile[i];
                int index = graylevel.IntensityValue;
                // Fixed entries keep their value.
                if (graylevel.OverlapEnabled)
                {
                    int leftNearest = index;
                    int rightNearest = index;

                    int leftNearestInner = index;
                    int rightNearestInner = index;

                    int count = energyProfile.Count;

                    bool rightOverlapDisabled = false;
                    bool leftOverlapDisabled = false;

                    // Scans right to the first fixed entry, remembering the last used gray level
                    // it passes, including the entry itself.
                    for (rightNearest = index; rightNearest < count; rightNearest++)
                    {
                        if (usedGrayLevels !=null && PixelEnergyProfileEditingHelper.ContainsValue(usedGrayLevels, rightNearest))
                        {
                            rightNearestInner = rightNearest;
                        }

                        if (energyProfile[rightNearest].OverlapEnabled == false)
                        {
                            rightOverlapDisabled = true;
                            break;
                        }
                    }

                    // No fixed entry to the right: falls back to the last used gray level seen, or
                    // to the entry itself if none was seen.
                    if (!rightOverlapDisabled)
                    {
                        rightNearest = rightNearestInner;
                    }

                    // The same scan, leftward.
                    for (leftNearest = index; leftNearest >= 0; leftNearest--)
                    {
                        if (usedGrayLevels != null && PixelEnergyProfileEditingHelper.ContainsValue(usedGrayLevels, leftNearest))
                        {
                            leftNearestInner = leftNearest;
                        }

                        if (energyProfile[leftNearest].OverlapEnabled == false)
                        {
                            leftOverlapDisabled = true;
                            break;
                        }
                    }

                    if (!leftOverlapDisabled)
                    {
                        leftNearest = leftNearestInner;
                    }

                    // Linear interpolation: fixed values 0 at level 0 and 1 at level 255 give
                    // level 51 the value 0 + 51 * (1 - 0) / 255 = 0.2. If both anchors fall back
                    // to the entry itself, the divisor is 0. While levels 0 and 255 stay fixed, as
                    // the first constructor sets them, both scans always reach a fixed entry.
                    graylevel.EnergyValue =
                        energyProfile[leftNearest].EnergyValue +
                        (index - leftNearest) * (energyProfile[rightNearest].EnergyValue - energyProfile[leftNearest].EnergyValue) /
                        (rightNearest - leftNearest);
                }
            }
        }

        #endregion



        #region IDataGridUpdate Members

        /// <summary>
        /// Gets or sets a value indicating whether [accept data grid changes].
        /// </summary>
        /// <value><c>true</c> if [accept data grid changes]; otherwise, <c>false</c>.</value>
        public bool AcceptDataGridChanges
        {
            get
            {
                return acceptDataGridChanges;
            }
            set
            {
                acceptDataGridChanges = value;
            }
        }

        /// <summary>
        /// Called when [channel datagrid value changed].
        /// </summary>
        public void DataGridValueChanged()
        {
            // Grid edits have already written into the bound GrayLevelValue objects; this
            // recomputes the auto levels and notifies listeners.
            RefreshValues();

            if (DataModified != null)
                DataModified(this, new EventArgs());
        }

        /// <summary>
        /// Called when [datagrid data error].
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <returns></returns>
        public object OnDataGridDataError(int rowIndex, int columnIndex)
        {
            // Column 1 is the energy column, the second one FillDataGrid adds. For a data error in
            // that column it returns the row's current bound value; for any other cell it returns
            // null.
            if (rowIndex >= 0 && columnIndex == 1)
            {
                return ((GrayLevelValue)bindingSource[rowIndex]).EnergyValueForDataGrid;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region IDataGridUpdate Members


        /// <summary>
        /// Called when [cell content clicked changed].
        /// </summary>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        public void CellContentClickedChanged(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Column 2 is the Autocalculate check box. Row 0 is never toggled; in the full grid
            // that row is gray level 0, one of the first constructor's two fixed ends. With
            // showAll false, row numbers count only the listed used levels.
            if (e.ColumnIndex == 2 && e.RowIndex > 0)
            {
                if (bindingSource != null)
                {
                    ((GrayLevelValue)bindingSource[e.RowIndex]).OverlapEnabled
                        = !((GrayLevelValue)bindingSource[e.RowIndex]).OverlapEnabled;
                    RefreshValues();
                }

                // Raised on every click in that column on a row above 0, even when no grid has
                // been bound yet.
                if (DataModified != null)
                    DataModified(this, new EventArgs());
            }
        }

        #endregion

        #region IHM_EnergyProfileObject Members

        /// <summary>
        /// Initializes a new instance of the <see cref="BarGraphEnergyProfileObject"/> class.
        /// </summary>
        /// <param name="usedGrayLevels">The used gray levels.</param>
        public BarGraphEnergyProfileObject(int[] usedGrayLevels)
        {
            this.usedGrayLevels = usedGrayLevels;

            energyProfile = new List<GrayLevelValue>();

            // Builds levels 0 to 255 in order, all of them auto-calculated.
            for (int i = 255; i >= 0; i--)
            {
                GrayLevelValue pair = new GrayLevelValue(this);
                pair.EnergyValue = 0;
                pair.IntensityValue = i;
                pair.OverlapEnabled = true;
                energyProfile.Insert(0, pair);
            }

            // Pinning both ends as fixed, at 0 and 1, makes RefreshValues produce a straight ramp
            // in which level i gets i / 255.
            energyProfile[0].EnergyValue = 0;
            energyProfile[0].OverlapEnabled = false;

            energyProfile[255].EnergyValue = 1;
            energyProfile[255].OverlapEnabled = false;

            RefreshValues();

            // The grid and label colour follows the DotNetBar renderer's check-box text colour.
            // The cast throws if the global renderer is not an Office2007Renderer.
            Color color = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)(DevComponents.DotNetBar.Rendering.GlobalManager.Renderer)).ColorTable.CheckBoxItem.Default.Text;

            gridDrawingPen = new Pen(color, 0);

            fontBrush = new SolidBrush(color);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarGraphEnergyProfileObject"/> class.
        /// </summary>
        /// <param name="usedGrayLevels">The used gray levels.</param>
        /// <param name="points">The profiles.</param>
        public BarGraphEnergyProfileObject(int[] usedGrayLevels,IList<LorderiaPoint> points)
        {
            this.usedGrayLevels = usedGrayLevels;
            // All profile entries come from the points, each one fixed.
            RecreateEnergyProfile(points);

            Color color = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)(DevComponents.DotNetBar.Rendering.GlobalManager.Renderer)).ColorTable.CheckBoxItem.Default.Text;

            gridDrawingPen = new Pen(color,0);
            
            fontBrush = new SolidBrush(color);
        }
        
        /// <summary>
        /// Fills the data grid.
        /// </summary>
        /// <param name="dataGridView">The data grid view.</param>
        public void FillDataGrid(DataGridViewX dataGridView, bool showAll)
        {
            // Detaches the old source and clears the old columns before rebuilding.
            dataGridView.DataSource = null;
            dataGridView.Columns.Clear();
            dataGridView.Refresh();

            // The binding source holds the profile's own GrayLevelValue objects, so grid edits
            // change the profile directly. With showAll false, only levels in usedGrayLevels are
            // listed, and row numbers no longer equal gray levels.
            bindingSource = new BindingSource();
            foreach (GrayLevelValue pair in energyProfile)
            {
                if (showAll || 
                    (!showAll && PixelEnergyProfileEditingHelper.ContainsValue(usedGrayLevels, pair.IntensityValue)))
                {
                    bindingSource.Add(pair);
                }
            }
            
            // Set before the source is assigned, so only the three columns added below appear.
            // Their order (gray level, energy, Autocalculate) gives the indices that
            // OnDataGridDataError and CellContentClickedChanged test.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.AutoSize = true;
            dataGridView.DataSource = bindingSource;
            dataGridView.Columns.Add(CreateGrayLevelIndexColumn());
            dataGridView.Columns.Add(CreateEnergyValueColumn());
            dataGridView.Columns.Add(CreateOverlapEnabledCheckBoxColumn());
        }

        /// <summary>
        /// Sets the used gray levels.
        /// </summary>
        /// <param name="usedGrayLevels">The used gray levels.</param>
        public void SetUsedGrayLevels(int[] usedGrayLevels)
        {
            // Only swaps the array. Colours, grid rows and interpolation reflect the new levels at
            // the next draw, FillDataGrid or RefreshValues.
            this.usedGrayLevels = usedGrayLevels;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Creates the energy value column.
        /// </summary>
        /// <returns></returns>
        private static DataGridViewColumn CreateEnergyValueColumn()
        {
            string name = "EnergyValue";
            string cultureName = "en-US";    // Application culture.

            if (cultureName == "ZH")
            {
                name = "能量值";
            }

            DataGridViewColumn spindleColumn = new DataGridViewTextBoxColumn();
            // Binds to EnergyValueForDataGrid on GrayLevelValue rather than to EnergyValue.
            spindleColumn.DataPropertyName = "EnergyValueForDataGrid";
            spindleColumn.Name = name;

            spindleColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            return spindleColumn;

        }
        /// <summary>
        /// Creates the gray level index column.
        /// </summary>
        /// <returns></returns>
        private static DataGridViewColumn CreateGrayLevelIndexColumn()
        {
            string name = "GrayLevel";
            string cultureName = "en-US";    // Application culture.

            if (cultureName == "ZH")
            {
                name = "灰度阶级";
            }

            DataGridViewColumn spindleColumn = new DataGridViewTextBoxColumn();
            // The gray level is shown read-only.
            spindleColumn.DataPropertyName = "IntensityValue";
            spindleColumn.Name = name;
            spindleColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            spindleColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            spindleColumn.ReadOnly = true;

            return spindleColumn;
        }

        /// <summary>
        /// Creates the overlap enabled check box column.
        /// </summary>
        /// <returns></returns>
        private static DataGridViewColumn CreateOverlapEnabledCheckBoxColumn()
        {
            string name = "Autocalculate";
            string cultureName = "en-US";    // Application culture.

            if (cultureName == "ZH")
            {
                name = "自动计算";
            }
            DataGridViewColumn spindleColumn = new DataGridViewCheckBoxColumn();
            // The check box binds to OverlapEnabledValueForDataGrid on GrayLevelValue.
            spindleColumn.DataPropertyName = "OverlapEnabledValueForDataGrid";
            spindleColumn.Name = name;
            spindleColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            return spindleColumn;
        }
        #endregion
        #region IHM_EnergyProfileObject Members

        /// <summary>
        /// Recreates the with given profile.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public IEnergyProfileObject RecreateWithGivenProfile(IEnergyProfileObject source)
        {
            // A Bezier source is converted into fixed bars from its EnergyProfile points. A bar
            // source returns this instance unchanged, and any other mode returns null.
            switch (source.EditMode)
            {
                case EnergyProfileEditMode.Bezier:
                    BezierCurveEnergyProfileObject bezierCurveObject = (BezierCurveEnergyProfileObject)source;
                    this.RecreateEnergyProfile(bezierCurveObject.EnergyProfile);
                    return this;
                case EnergyProfileEditMode.Bar:
                    return this;
                default:
                    return null;
            }
        }


        #endregion

        #region IHM_EnergyProfileObject Members

        /// <summary>
        /// Copies the specified object source.
        /// </summary>
        /// <param name="objectSource">The object source.</param>
        public void Copy(IEnergyProfileObject objectSource)
        {
            // Copies the description, the non-marking levels string, and one new GrayLevelValue
            // per source entry, keeping their order; usedGrayLevels is not copied. The source must
            // be a BarGraphEnergyProfileObject, or the next line dereferences null.
            BarGraphEnergyProfileObject source = objectSource as BarGraphEnergyProfileObject;
            this.description = source.description;
            this.nonMarkingGrayLevels = source.nonMarkingGrayLevels;
            this.energyProfile.Clear();
            for (int i = source.energyProfile.Count - 1; i >= 0; i--)
            {
                // Each copied entry is owned by this object, not by the source.
                GrayLevelValue pair = new GrayLevelValue(this);
                pair.Copy( source.energyProfile[i]);
                energyProfile.Insert(0, pair);
            }
        }


        #endregion

        #region IHM_EnergyProfileObject Members
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public IEnergyProfileObject Clone()
        {
            // The factory receives this object's used gray levels; Copy then overwrites the
            // profile, the description and the non-marking string.
            IEnergyProfileObject profile = EnergyProfileObjectFactory.CreateEnergyProfileObject(EnergyProfileEditMode.Bar,usedGrayLevels);

            profile.Copy(this);

            return profile;
        }


        #endregion

        #region IXmlSerialObject Members

        /// <summary>
        /// Serializes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Serialize(BinaryWriter writer)
        {
            // Writes the count, then the entries from last to first, then the description and the
            // non-marking string. Deserialize reads them back in the same order.
            writer.Write(energyProfile.Count);
            for (int i = energyProfile.Count - 1; i >= 0; i--)
            {
                energyProfile[i].Serialize(writer);
            }
            SerializeHelper.SerializeStringAsBytes(writer, this.description);

            SerializeHelper.SerializeStringAsBytes(writer, nonMarkingGrayLevels);
        }

        /// <summary>
        /// Deserializes the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Deserialize(BinaryReader reader, float version)
        {
            // Entries arrive last to first, and inserting each at 0 restores the order: written as
            // c, b, a, they build [c], then [b, c], then [a, b, c]. Auto values are not recomputed
            // here.
            int count = reader.ReadInt32();
            energyProfile.Clear();
            for (int i = count - 1; i >= 0; i--)
            {
                GrayLevelValue pair = new GrayLevelValue(this);
                pair.Deserialize(reader,version);
                energyProfile.Insert(0, pair);
            }

            this.description = SerializeHelper.DeserializeStringAsBytes(reader);

            this.nonMarkingGrayLevels = SerializeHelper.DeserializeStringAsBytes(reader);
        }

        #endregion

        #region IHM_EnergyProfileObject Members

        /// <summary>
        /// Gets the energy values.
        /// </summary>
        /// <value>The energy values.</value>
        public float[] GetEnergyValues()
        {
            // Always 256 slots, indexed by gray level. Levels missing from the profile stay 0,
            // negative energies clamp to 0, and an IntensityValue outside 0 to 255 throws.
            float[] yValues = new float[256];

            for (int i = energyProfile.Count - 1; i >= 0; i--)
            {
                yValues[this.energyProfile[i].IntensityValue] = Math.Max(this.energyProfile[i].EnergyValue,0);
            }

            return yValues;
        }

        /// <summary>
        /// Gets the gray levels used.
        /// </summary>
        /// <value>The gray levels used.</value>
        public int[] GetUsedGrayLevels()
        {
            return usedGrayLevels;
        }

        #endregion

       #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeat calls do nothing.
            if (!isDisposed)
            {
                // The fonts, pens, brushes and binding source are disposed only when this is
                // called from Dispose(); the fields are nulled either way.
                if (disposing)
                {
                    if (gridLableFont != null)
                    {
                        gridLableFont.Dispose();
                    }
                    if (gridCoordinateFont != null)
                    {
                        gridCoordinateFont.Dispose();
                    }
                    if (gridDrawingPen != null)
                    {
                        gridDrawingPen.Dispose();
                    }
                    if (fontBrush != null)
                    {
                        fontBrush.Dispose();
                    }

                    if (existingGrayLevelBrush != null)
                    {
                        existingGrayLevelBrush.Dispose();
                    }
                    
                    if (existingGrayLevelSelectBrush != null)
                    {
                        existingGrayLevelSelectBrush.Dispose();
                    }

                    if (nonExistingGrayLevelBrush != null)
                    {
                        nonExistingGrayLevelBrush.Dispose();
                    }

                    if (nonExistingGrayLevelSelectBrush != null)
                    {
                        nonExistingGrayLevelSelectBrush.Dispose();
                    }

                    if (transpearentBlackPen != null)
                    {
                        transpearentBlackPen.Dispose();
                    }

                    if (indicatorBrush != null)
                    {
                        indicatorBrush.Dispose();
                    }

                    if (blackPen != null)
                    {
                        blackPen.Dispose();
                    }

                    if (bindingSource != null)
                    {
                        bindingSource.Dispose();
                    }
                }
                gridLableFont = null;
                gridCoordinateFont = null;
                gridDrawingPen = null;
                fontBrush = null;
                existingGrayLevelBrush= null;
                existingGrayLevelSelectBrush= null;
                nonExistingGrayLevelBrush= null;
                nonExistingGrayLevelSelectBrush= null;
                transpearentBlackPen = null;
                indicatorBrush = null;
                blackPen = null;

                bindingSource = null;
                
                isDisposed = true;
            }
        }

       /// <summary>
       /// Performs tasks associated with freeing, releasing, or resetting unmanaged resources.
       /// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

        #endregion

        #region IBarGraphEnergyProfileServices Members

		/// <summary>
		/// Gets the maximum Y.
		/// </summary>
		/// <value>The maximum Y.</value>
        public float MaximumY
        {
			get
			{
				// Both bounds come from the last SetBackground call and are 0 before it.
				return maximumY;
			}
        }

		/// <summary>
		/// Gets the minimum Y.
		/// </summary>
		/// <value>The minimum Y.</value>
        public float MinimumY
        {
			get
			{
				return minimumY;
			}
        }

		#endregion

		#region IEnergyProfileObject Members

		/// <summary>
		/// Raw text of the non-marking levels. It is serialized as is and parsed only in
		/// GetNonMarkingGrayLevels.
		/// </summary>
		private string nonMarkingGrayLevels;
		/// <summary>
		/// Gets or sets the gray levels.
		/// </summary>
		/// <value>The gray levels.</value>
		public string NonMarkingGrayLevelsString
		{
			get
			{
				return nonMarkingGrayLevels;
			}
			set
			{
				nonMarkingGrayLevels = value;
			}
		}

		public int[] GetNonMarkingGrayLevels()
		{
			int[] grayLevels = null;

			// Parses on every call and returns null when the helper reports failure.
			if (PixelEnergyProfileEditingHelper.TryParseNonSelectedRegions(this.nonMarkingGrayLevels, out grayLevels))
			{
				return grayLevels;
			}
			else
			{
				return null;
			}
		}

		#endregion

        #region IEnergyProfileObject Members


        /// <summary>
        /// Draws a small preview: a background, a border, quarter grid lines, then one vertical
        /// line per entry with height value * height. The caller owns the returned bitmap.
        /// </summary>
        public Bitmap GetThumbnail(int width, int height)
        {
            Bitmap pixelMap = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(pixelMap);
            g.Clear(Color.FromArgb(194,217,247));
            Pen pen = new Pen(Color.FromArgb(150, 180, 231));


            // Flips Y so that the lines grow up from the bottom edge.
            g.ScaleTransform(1, -1);
            g.TranslateTransform(0, -pixelMap.Height);

            LorderiaPoint startPos = new LorderiaPoint(0, 1);
            LorderiaPoint endPos = new LorderiaPoint(width - 2, height - 1);

            g.DrawRectangle(pen, startPos.X, startPos.Y, endPos.X, endPos.Y);

            int partition = 4;
            // Draws lines at 0, 1/4, 1/2 and 3/4 of the span; the border supplies the far edge.
            for (int i = 0; i < partition; i++)
            {
                float offsetX = i * ((endPos.X - startPos.X) / 4f);
                g.DrawLine(pen, offsetX, startPos.Y, offsetX, endPos.Y);
            }

            for (int i = 0; i < partition; i++)
            {
                float offsetY = i * ((endPos.Y - startPos.Y) / 4f);
                g.DrawLine(pen, startPos.X, offsetY, endPos.X, offsetY);
            }

            Pen pen1 = new Pen(Color.Blue);
            for (int i = 0; i < energyProfile.Count; i++)
            {
                float y = this.energyProfile[i].EnergyValue;
                // Level i sits at x = i * width / 255. On a 64-pixel thumbnail, level 255 lands at
                // x = 64 and level 128 near 32.1.
                g.DrawLine(pen1, (float)i * width / 255f, 0, (float)i * width / 255f, (float)y * height);
            }

            return pixelMap;
        }

        #endregion
    }
}
