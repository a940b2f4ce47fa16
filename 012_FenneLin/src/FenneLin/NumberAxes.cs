/*
 * Draws axis letters and numeric tick labels for a 3D scene as stroke glyphs, using immediate-mode
 * OpenGL through OpenTK. The constructor fills fixed lists of 2D segment endpoints: one list per
 * digit 0 to 9, one per axis letter and one for a minus bar. In every list, each consecutive pair
 * of points is one segment inside a cell about 1.333 wide and 2 tall. Draw runs the X, Y and Z
 * label passes, which read the half-extent and step from GlobalManager.HM_GlobalData._SystemParam,
 * place the axis letter beyond the positive end, and call DrawValueXY or DrawValueZ for each tick
 * value. Those two split an integer into decimal digits, fetch each digit's segments through
 * GetNumVertex and emit them offset into place, with a minus bar first for negatives.
 * DrawXAxesNum, DrawYAxesNum and DrawZAxesNum instead hard-code labels at multiples of ten out to
 * 50.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using OpenTK;

using System.Windows.Forms;

namespace FenneLin
{
    /// <summary>
    /// 坐标轴的坐标值相关内容
    /// </summary>
    class NumberAxes
    {
        #region
       
        /// <summary>
        /// Segment lists for the digit glyphs 0 to 4, in local glyph units with x from 0 to at most
        /// about 1.333 and y from 0 to 2. Every reader walks a list two points at a time as GL
        /// Lines and stops at Count - 1, so an odd trailing point would simply be skipped.
        /// </summary>
        private List<PointF> listPoint0;
        private List<PointF> listPoint1;
        private List<PointF> listPoint2;
        private List<PointF> listPoint3;
        private List<PointF> listPoint4;

        /// <summary>
        /// Glyphs for digits 5 to 9, in the same cell and pair layout. Digits 6 to 9 are only
        /// reached through GetNumVertex, because the fixed-layout methods print no digit above 5.
        /// </summary>
        private List<PointF> listPoint5;
        private List<PointF> listPoint6;
        private List<PointF> listPoint7;
        private List<PointF> listPoint8;
        private List<PointF> listPoint9;

        /// <summary>
        /// Stroke glyphs for the axis letters, drawn in the axis colour beyond each axis end. X is
        /// two crossing diagonals, Y is three strokes meeting at (0.667, 1), and Z is a top bar, a
        /// diagonal and a bottom bar.
        /// </summary>
        private List<PointF> listPointX;
        private List<PointF> listPointY;
        private List<PointF> listPointZ;

        /// <summary>
        /// A single horizontal segment from (0,0) to (1,0) used as the minus sign. Callers lift it
        /// by about 1 so it sits at mid-height of the 2-unit digit cell.
        /// </summary>
        private List<PointF> listPointF;

        /// <summary>
        /// All glyph lists are built once here, so every later Draw reuses the same data and
        /// nothing is rebuilt per frame.
        /// </summary>
        public NumberAxes()
        {
            InitializeNumberAxes();
        }

        /// <summary>
        /// Creates the fourteen lists and appends the endpoints glyph by glyph. Points must stay in
        /// pairs: the draw loops treat index i and i + 1 as one segment, so a single stray point
        /// would shift every later segment of that glyph onto the wrong endpoints.
        /// </summary>
        private void InitializeNumberAxes()
        {
            listPoint0 = new List<PointF>();
            listPoint1 = new List<PointF>();
            listPoint2 = new List<PointF>();
            listPoint3 = new List<PointF>();
            listPoint4 = new List<PointF>();

            listPoint5 = new List<PointF>();
            listPoint6 = new List<PointF>();
            listPoint7 = new List<PointF>();
            listPoint8 = new List<PointF>();
            listPoint9 = new List<PointF>();

            listPointX = new List<PointF>();
            listPointY = new List<PointF>();
            listPointZ = new List<PointF>();

            listPointF = new List<PointF>();

            //0号
            listPoint0.Add(new PointF(0.3333333f, 0.0f));
            // The shared corner is repeated at the start of the next segment, because GL Lines
            // draws independent pairs rather than a connected strip.
            listPoint0.Add(new PointF(0.0f, 0.3333333f));

            listPoint0.Add(new PointF(0.0f, 0.3333333f));
            // Values such as 8.164042e-17 are within float rounding of zero, so this point lies on
            // the left edge of the cell.
            listPoint0.Add(new PointF(8.164042e-17f, 1.666667f));


            listPoint0.Add(new PointF(8.164042e-17f, 1.666667f));
            listPoint0.Add(new PointF(0.3333333f, 2.0f));


            listPoint0.Add(new PointF(0.3333333f, 2.0f));
            listPoint0.Add(new PointF(0.6666667f, 2.0f));

            listPoint0.Add(new PointF(0.6666667f, 2.0f));
            listPoint0.Add(new PointF(1.0f, 1.666667f));



            listPoint0.Add(new PointF(1.0f, 1.666667f));
            listPoint0.Add(new PointF(1.0f, 0.3333333f));


            listPoint0.Add(new PointF(1.0f, 0.3333333f));
            listPoint0.Add(new PointF(0.6666667f, 3.700744e-17f));



            listPoint0.Add(new PointF(0.6666667f, 3.700744e-17f));
            listPoint0.Add(new PointF(0.3333333f, 7.782764e-17f));

            //1号

            listPoint1.Add(new PointF(1.020505e-16f, 1.666667f));
            // Digit 1 is a short serif from (0, 1.667) up to (0.333, 2), a stem down x = 0.333,
            // and a base from 0 to 0.667. This makes it narrower than the other digits, which is
            // why the fixed layouts give it a smaller shift.
            listPoint1.Add(new PointF(0.3333333f, 2.0f));

            listPoint1.Add(new PointF(0.3333333f, 2.0f));
            listPoint1.Add(new PointF(0.3333333f, 0.0f));

            listPoint1.Add(new PointF(-2.960595e-16f, 4.082021e-17f));
            listPoint1.Add(new PointF(0.6666667f, 4.082021e-17f));


            // Digit 2 runs from the top-left serif across the top and down the right shoulder to
            // (1, 1). It then goes left and down the left side to the base at y about 0, and the
            // base runs right to x = 1.333.
            listPoint2.Add(new PointF(1.020505e-16f, 1.666667f));
            listPoint2.Add(new PointF(0.3333333f, 2.0f));

            listPoint2.Add(new PointF(0.3333333f, 2.0f));
            listPoint2.Add(new PointF(1, 2));

            listPoint2.Add(new PointF(1, 2));
            listPoint2.Add(new PointF(1.333333f, 1.666667f));


            listPoint2.Add(new PointF(1.333333f, 1.666667f));
            listPoint2.Add(new PointF(1.333333f, 1.333333f));


            listPoint2.Add(new PointF(1.333333f, 1.333333f));
            listPoint2.Add(new PointF(1.0f, 1.0f));

            listPoint2.Add(new PointF(1.0f, 1.0f));
            listPoint2.Add(new PointF(0.3333333f, 1.0f));


            listPoint2.Add(new PointF(0.3333333f, 1.0f));
            listPoint2.Add(new PointF(-7.401487e-17f, 0.6666667f));


            listPoint2.Add(new PointF(-7.401487e-17f, 0.6666667f));
            listPoint2.Add(new PointF(-1.964755e-16f, 1.480297e-16f));

            listPoint2.Add(new PointF(-1.964755e-16f, 1.480297e-16f));
            listPoint2.Add(new PointF(1.333333f, 1.480297e-16f));
            //3号
            listPoint3.Add(new PointF(1.020505e-16f, 1.666667f));
            listPoint3.Add(new PointF(0.3333333f, 2.0f));

            listPoint3.Add(new PointF(0.3333333f, 2.0f));
            listPoint3.Add(new PointF(1, 2));

            listPoint3.Add(new PointF(1, 2));
            listPoint3.Add(new PointF(1.333333f, 1.666667f));

            listPoint3.Add(new PointF(1.333333f, 1.666667f));
            listPoint3.Add(new PointF(1.333333f, 1.333333f));


            listPoint3.Add(new PointF(1.333333f, 1.333333f));
            listPoint3.Add(new PointF(1.0f, 1.0f));

            listPoint3.Add(new PointF(1.0f, 1.0f));
            // The middle bar of 3 ends at x = 0.667, and the next segment restarts from (1, 1)
            // rather than from the bar's left end, so the lower bowl hangs from the right side.
            listPoint3.Add(new PointF(0.6666667f, 1.0f));

            listPoint3.Add(new PointF(1f, 1f));
            listPoint3.Add(new PointF(1.333333f, 0.6666667f));

            listPoint3.Add(new PointF(1.333333f, 0.6666667f));
            listPoint3.Add(new PointF(1.333333f, 0.3333333f));


            listPoint3.Add(new PointF(1.333333f, 0.3333333f));
            listPoint3.Add(new PointF(1.0f, -3.700744e-17f));

            listPoint3.Add(new PointF(1.0f, -3.700744e-17f));
            listPoint3.Add(new PointF(0.3333333f, 4.463299e-17f));


            listPoint3.Add(new PointF(0.3333333f, 4.463299e-17f));
            listPoint3.Add(new PointF(0.0f, 0.3333333f));
            //4号
            listPoint4.Add(new PointF(1.333333f, 0.6666667f));
            // Digit 4 is a crossbar at y = 0.667 drawn right to left, then a diagonal up to (1,
            // 2), then the stem straight down from (1, 2) to (1, 0).
            listPoint4.Add(new PointF(0.0f, 0.6666667f));

            listPoint4.Add(new PointF(0.0f, 0.6666667f));
            listPoint4.Add(new PointF(1, 2));

            listPoint4.Add(new PointF(1, 2));
            listPoint4.Add(new PointF(1, 0));

            //5号

            listPoint5.Add(new PointF(2.041011e-17f, 0.3333333f));
            // Digit 5 is traced from the lower-left curl along the bottom and up the right side to
            // the middle bar at y = 1.333. From there it goes up the left side to the top bar at y
            // = 2.
            listPoint5.Add(new PointF(0.3333333f, -7.401487e-17f));

            listPoint5.Add(new PointF(0.3333333f, -7.401487e-17f));
            listPoint5.Add(new PointF(1.0f, -7.401487e-17f));

            listPoint5.Add(new PointF(1.0f, -7.401487e-17f));
            listPoint5.Add(new PointF(1.333333f, 0.3333333f));

            listPoint5.Add(new PointF(1.333333f, 0.3333333f));
            listPoint5.Add(new PointF(1.333333f, 1));

            listPoint5.Add(new PointF(1.333333f, 1));
            listPoint5.Add(new PointF(1.0f, 1.333333f));

            listPoint5.Add(new PointF(1.0f, 1.333333f));
            listPoint5.Add(new PointF(0.0f, 1.333333f));

            listPoint5.Add(new PointF(0.0f, 1.333333f));
            listPoint5.Add(new PointF(4.082021e-17f, 2f));


            listPoint5.Add(new PointF(4.082021e-17f, 2f));
            listPoint5.Add(new PointF(1.333333f, 2f));


            //6号

            listPoint6.Add(new PointF(6.123032e-17f, 1));
            // Digit 6 starts with the bar across y = 1, goes around the lower bowl, climbs the
            // left side to 1.333, then sweeps diagonally up to the top stroke ending at (1, 2).
            listPoint6.Add(new PointF(1.0f, 1.0f));

            listPoint6.Add(new PointF(1.0f, 1.0f));
            listPoint6.Add(new PointF(1.333333f, 0.6666667f));

            listPoint6.Add(new PointF(1.333333f, 0.6666667f));
            listPoint6.Add(new PointF(1.333333f, 0.3333333f));

            listPoint6.Add(new PointF(1.333333f, 0.3333333f));
            listPoint6.Add(new PointF(1.0f, -3.700744e-17f));

            listPoint6.Add(new PointF(1.0f, -3.700744e-17f));
            listPoint6.Add(new PointF(0.3333333f, 4.463299e-17f));


            listPoint6.Add(new PointF(0.3333333f, 4.463299e-17f));
            listPoint6.Add(new PointF(0.0f, 0.3333333f));


            listPoint6.Add(new PointF(0.0f, 0.3333333f));
            listPoint6.Add(new PointF(6.123032e-17f, 1.333333f));

            listPoint6.Add(new PointF(6.123032e-17f, 1.333333f));
            listPoint6.Add(new PointF(0.6666667f, 2));

            listPoint6.Add(new PointF(0.6666667f, 2));
            listPoint6.Add(new PointF(1.0f, 2));
            //7号 

            listPoint7.Add(new PointF(1.224606e-16f, 2));
            // Digit 7 is a top bar from x about 0 to 1.333 and one diagonal back down to (0.333,
            // 0).
            listPoint7.Add(new PointF(1.333333f, 2));

            listPoint7.Add(new PointF(1.333333f, 2));
            listPoint7.Add(new PointF(0.3333333f, 2.960595e-16f));

            //8号

            listPoint8.Add(new PointF(0.3333333f, 0.0f));
            // Digit 8 is traced as the lower-left curve, the waist, the upper loop around to the
            // left, and back to the waist, then the lower-right curve down to the bottom.
            listPoint8.Add(new PointF(0.0f, 0.3333333f));

            listPoint8.Add(new PointF(0.0f, 0.3333333f));
            listPoint8.Add(new PointF(2.041011e-17f, 0.6666667f));


            listPoint8.Add(new PointF(2.041011e-17f, 0.6666667f));
            listPoint8.Add(new PointF(0.3333333f, 1f));


            listPoint8.Add(new PointF(0.3333333f, 1f));
            listPoint8.Add(new PointF(1.0f, 1f));

            listPoint8.Add(new PointF(1.0f, 1f));
            listPoint8.Add(new PointF(1.333333f, 1.333333f));


            listPoint8.Add(new PointF(1.333333f, 1.333333f));
            listPoint8.Add(new PointF(1.333333f, 1.666667f));


            listPoint8.Add(new PointF(1.333333f, 1.666667f));
            listPoint8.Add(new PointF(1, 2));


            listPoint8.Add(new PointF(1, 2));
            listPoint8.Add(new PointF(0.3333333f, 2));

            listPoint8.Add(new PointF(0.3333333f, 2));
            listPoint8.Add(new PointF(-7.401487e-17f, 1.666667f));

            listPoint8.Add(new PointF(-7.401487e-17f, 1.666667f));
            listPoint8.Add(new PointF(-1.352452e-16f, 1.333333f));

            listPoint8.Add(new PointF(-1.352452e-16f, 1.333333f));
            listPoint8.Add(new PointF(0.3333333f, 1f));


            // The segment before ends at (0.333, 1) and this one begins at (1, 1), so the waist
            // bar between them comes only from the earlier segment from (0.333, 1) to (1, 1).
            listPoint8.Add(new PointF(1, 1));
            listPoint8.Add(new PointF(1.333333f, 0.6666667f));


            listPoint8.Add(new PointF(1.333333f, 0.6666667f));
            listPoint8.Add(new PointF(1.333333f, 0.3333333f));


            listPoint8.Add(new PointF(1.333333f, 0.3333333f));
            listPoint8.Add(new PointF(1.0f, -3.700744e-17f));


            listPoint8.Add(new PointF(1.0f, -3.700744e-17f));
            listPoint8.Add(new PointF(0.3333333f, 4.463299e-17f));


            //9号

            listPoint9.Add(new PointF(0.3333333f, 0.0f));
            // Digit 9 starts at the bottom, runs diagonally up to the right side, climbs to the
            // top, crosses left and down, and ends with the bar across y = 1 that closes its upper
            // loop.
            listPoint9.Add(new PointF(0.6666667f, 0.0f));

            listPoint9.Add(new PointF(0.6666667f, 0.0f));
            listPoint9.Add(new PointF(1.333333f, 0.6666667f));

            listPoint9.Add(new PointF(1.333333f, 0.6666667f));
            listPoint9.Add(new PointF(1.333333f, 1.666667f));

            listPoint9.Add(new PointF(1.333333f, 1.666667f));
            listPoint9.Add(new PointF(1.0f, 2.0f));

            listPoint9.Add(new PointF(1.0f, 2.0f));
            listPoint9.Add(new PointF(0.3333333f, 2.0f));


            listPoint9.Add(new PointF(0.3333333f, 2));
            listPoint9.Add(new PointF(-7.401487e-17f, 1.666667f));

            listPoint9.Add(new PointF(-7.401487e-17f, 1.666667f));
            listPoint9.Add(new PointF(-1.352452e-16f, 1.333333f));

            listPoint9.Add(new PointF(-1.352452e-16f, 1.333333f));
            listPoint9.Add(new PointF(0.3333333f, 1f));

            listPoint9.Add(new PointF(0.3333333f, 1f));
            listPoint9.Add(new PointF(1.333333f, 1f));


            //X号
            listPointX.Add(new PointF(0f, 0f));
            // Two independent diagonals, corner to corner of the 1.333 by 2 cell, form the cross.
            listPointX.Add(new PointF(1.333333f, 2f));

            listPointX.Add(new PointF(0f, 2f));
            listPointX.Add(new PointF(1.333333f, 2.960595e-16f));

            //Y号
            listPointY.Add(new PointF(1.224606e-16f, 2f));
            // The two upper arms meet at the cell centre (0.667, 1); the middle pair is the stem
            // down to y = 0.
            listPointY.Add(new PointF(0.6666667f, 1f));

            listPointY.Add(new PointF(0.6666667f, 1f));
            listPointY.Add(new PointF(0.6666667f, 0f));

            listPointY.Add(new PointF(0.6666667f, 1f));
            listPointY.Add(new PointF(1.333333f, 2f));

            //Z号

            listPointZ.Add(new PointF(1.224606e-16f, 2f));
            // Top bar, the diagonal from top right to bottom left, then the bottom bar, each
            // listed as its own pair.
            listPointZ.Add(new PointF(1.333333f, 2f));

            listPointZ.Add(new PointF(1.333333f, 2f));
            listPointZ.Add(new PointF(0f, 0f));

            listPointZ.Add(new PointF(0f, 0f));
            listPointZ.Add(new PointF(1.333333f, 0f));

            //-号
            listPointF.Add(new PointF(0f,0f));
            // A 1-unit bar at y = 0; placement code supplies the vertical offset.
            listPointF.Add(new PointF(1f,0f));
        }

        /// <summary>
        /// 画出坐标轴上的坐标数
        /// </summary>
        public void Draw()
        {
            // Each pass reads the global parameters itself, so a change to m_3DArea or
            // m_Horizontal3D shows on the next Draw without rebuilding this object. Each pass
            // closes its own Begin/End blocks before the next one starts.
            DrawXAxesNum_New();
            DrawYAxesNum_New();
            DrawZAxesNum_New();
        }

        /// <summary>
        /// 画出X轴上的刻度值
        /// </summary>
        private void DrawXAxesNum()
        {

            //Red

            GL.Begin(BeginMode.Lines);
            // A colour set after GL.Begin still applies to the vertices that follow, so the letter
            // in this block is red; the digit block below opens again with black.
            GL.Color4(1.0f, 0.0f, 0.0f, 1.0f);

            //X号
            for (int i = 0; i < listPointX.Count - 1; i = i + 2)
            {

                // Letter X is moved right by 60 and down by 1, so it spans x 60 to 61.333, beyond
                // the last label at 50, and straddles the y = 0 line.
                GL.Vertex3(listPointX[i].X + 60.0f, listPointX[i].Y - 1.0f, 0);
                GL.Vertex3(listPointX[i + 1].X + 60.0f, listPointX[i + 1].Y - 1.0f, 0);

            }

            GL.End();

            //Black

            GL.Begin(BeginMode.Lines);
            GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);

            //0号
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                // Label 0 is centred on the origin: the 1-wide zero glyph shifted left by 0.5
                // spans -0.5 to 0.5. Subtracting 58 places it 56 to 58 units below the axis line.
                GL.Vertex3(listPoint0[i].X - 0.5, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 0.5, listPoint0[i + 1].Y - 58.0f, 0);

            }

            //1号
            for (int i = 0; i < listPoint1.Count - 1; i = i + 2)
            {
                // Two-digit labels put the leading glyph left of the tick and the zero starting on
                // it. For 10 the narrow 1 starts at 9 and the 0 at 10, a 1-unit pitch.
                GL.Vertex3(listPoint1[i].X - 1.0f + 10.0f, listPoint1[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint1[i + 1].X - 1.0f + 10.0f, listPoint1[i + 1].Y - 58.0f, 0);
            }
            // Trailing zero of 10, starting exactly at x = 10 and sharing the -58 baseline with
            // its leading digit.
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X   + 10.0f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X  + 10.0f, listPoint0[i + 1].Y- 58.0f, 0);
            }
            //2号
            for (int i = 0; i < listPoint2.Count - 1; i = i + 2)
            {

                // Labels 20 to 50 shift the leading digit by 1.5 instead of 1, matching the
                // 1.333-wide glyphs plus a small gap before the zero at the tick.
                GL.Vertex3(listPoint2[i].X - 1.5 + 20.0f, listPoint2[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint2[i + 1].X - 1.5 + 20.0f, listPoint2[i + 1].Y - 58.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 20.0f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 20.0f, listPoint0[i + 1].Y - 58.0f, 0);

            }
            //3号
            for (int i = 0; i < listPoint3.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint3[i].X - 1.5 + 30.0f, listPoint3[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint3[i + 1].X - 1.5 + 30.0f, listPoint3[i + 1].Y - 58.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 30.0f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 30.0f, listPoint0[i + 1].Y - 58.0f, 0);
            }
            //4号
            for (int i = 0; i < listPoint4.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint4[i].X - 1.5 + 40.0f, listPoint4[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint4[i + 1].X - 1.5 + 40.0f, listPoint4[i + 1].Y - 58.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 40.0f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 40.0f, listPoint0[i + 1].Y - 58.0f, 0);
            }
            //5号
            for (int i = 0; i < listPoint5.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint5[i].X - 1.5 + 50.0f, listPoint5[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint5[i + 1].X - 1.5 + 50.0f, listPoint5[i + 1].Y - 58.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 50.0f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 50.0f, listPoint0[i + 1].Y - 58.0f, 0);
            }
            //-(负号)
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                // Minus bars use y - 57, one unit above the digit baseline at y - 58, so the bar
                // crosses the middle of the 2-tall cell. For -10 it spans x -12 to -11, just left
                // of the 1 that starts at -11.
                GL.Vertex3(listPointF[i].X - 2f - 10.0f, listPointF[i].Y - 57.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 2f - 10.0f, listPointF[i + 1].Y - 57.0f, 0);
            }

            //1号
            for (int i = 0; i < listPoint1.Count - 1; i = i + 2)
            {
                // The leading 1 of -10 starts at -11, mirroring the +10 label about the origin by
                // shifting the same offsets 10 units left instead of right.
                GL.Vertex3(listPoint1[i].X - 1.0f - 10f, listPoint1[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint1[i + 1].X - 1.0f - 10f, listPoint1[i + 1].Y - 58.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 10f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 10f, listPoint0[i + 1].Y- 58.0f, 0);
            }
            //负号2
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                // From -20 outward the bar moves 3 left instead of 2, because the wider leading
                // digit starts 1.5 before the tick. For -20 the bar spans -23 to -22 and the 2
                // starts at -21.5.
                GL.Vertex3(listPointF[i].X - 3f - 20.0f, listPointF[i].Y - 57.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 3f - 20.0f, listPointF[i + 1].Y - 57.0f, 0);

            }
            //2号
            for (int i = 0; i < listPoint2.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint2[i].X - 1.5 - 20.0f, listPoint2[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint2[i + 1].X - 1.5 - 20.0f, listPoint2[i + 1].Y - 58.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 20.0f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 20.0f, listPoint0[i + 1].Y - 58.0f, 0);

            }
            //负号3
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X - 3f - 30.0f, listPointF[i].Y - 57.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 3f - 30.0f, listPointF[i + 1].Y - 57.0f, 0);

            }
            //3号
            for (int i = 0; i < listPoint3.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint3[i].X - 1.5 - 30.0f, listPoint3[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint3[i + 1].X - 1.5 - 30.0f, listPoint3[i + 1].Y - 58.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 30.0f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 30.0f, listPoint0[i + 1].Y - 58.0f, 0);
            }
            //负号4
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X - 3f - 40.0f, listPointF[i].Y - 57.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 3f - 40.0f, listPointF[i + 1].Y - 57.0f, 0);
            }
            //4号
            for (int i = 0; i < listPoint4.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint4[i].X - 1.5 - 40.0f, listPoint4[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint4[i + 1].X - 1.5 - 40.0f, listPoint4[i + 1].Y - 58.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 40.0f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 40.0f, listPoint0[i + 1].Y - 58.0f, 0);
            }
            //负号5
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X - 3f - 50.0f, listPointF[i].Y - 57.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 3f - 50.0f, listPointF[i + 1].Y - 57.0f, 0);
            }
            //5号
            for (int i = 0; i < listPoint5.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint5[i].X - 1.5 - 50.0f, listPoint5[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint5[i + 1].X - 1.5 - 50.0f, listPoint5[i + 1].Y - 58.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 50.0f, listPoint0[i].Y - 58.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 50.0f, listPoint0[i + 1].Y - 58.0f, 0);
            }
            // One GL.End closes every black segment of this pass, so all labels from -50 to 50
            // share a single Lines batch.
            GL.End();


        }

        /// <summary>
        /// 画出Y轴上的刻度值
        /// </summary>
        private void DrawYAxesNum()
        {

            //Green

            GL.Begin(BeginMode.Lines);
            GL.Color4(0.0f, 1f, 0f, 1.0f);

            //Y号
            for (int i = 0; i < listPointY.Count - 1; i = i + 2)
            {

                // Letter Y is centred on x = 0 by the -0.5 shift and raised to span y 60.5 to
                // 62.5, above the top label.
                GL.Vertex3(listPointY[i].X -0.5, listPointY[i].Y + 60f + 0.5, 0);
                GL.Vertex3(listPointY[i + 1].X - 0.5, listPointY[i + 1].Y + 60f+0.5, 0);

            }

            GL.End();

            //Black

            GL.Begin(BeginMode.Lines);
            GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);

            //0号
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                // Left column of labels at x about -58. The -1 on y centres each 2-tall glyph on
                // its tick height, so label 0 spans y -1 to 1.
                GL.Vertex3(listPoint0[i].X-58.0f, listPoint0[i].Y - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 58.0f, listPoint0[i + 1].Y - 1.0f, 0);

            }

            //1号
            for (int i = 0; i < listPoint1.Count - 1; i = i + 2)
            {
                // For 10 the leading 1 is at x -58 and the zero at -57, a 1-unit pitch for the
                // narrow glyph; the label spans y 9 to 11 around the tick at 10.
                GL.Vertex3(listPoint1[i].X - 58.0f, listPoint1[i].Y+10.0f - 1.0f, 0);
                GL.Vertex3(listPoint1[i + 1].X - 58.0f, listPoint1[i + 1].Y+10.0f - 1.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y + 10.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y + 10.0f - 1.0f, 0);
            }
            //2号
            for (int i = 0; i < listPoint2.Count - 1; i = i + 2)
            {

                // Digits 2 to 5 start at -58.5 so that, with the zero fixed at -57, they keep the
                // 1.5 pitch.
                GL.Vertex3(listPoint2[i].X - 58.5, listPoint2[i].Y + 20.0f - 1.0f, 0);
                GL.Vertex3(listPoint2[i + 1].X - 58.5, listPoint2[i + 1].Y + 20.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y + 20.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y + 20.0f - 1.0f, 0);

            }
            //3号
            for (int i = 0; i < listPoint3.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint3[i].X - 58.5, listPoint3[i].Y + 30.0f - 1.0f, 0);
                GL.Vertex3(listPoint3[i + 1].X - 58.5, listPoint3[i + 1].Y + 30.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y + 30.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y + 30.0f - 1.0f, 0);
            }
            //4号
            for (int i = 0; i < listPoint4.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint4[i].X - 58.5, listPoint4[i].Y + 40.0f - 1.0f, 0);
                GL.Vertex3(listPoint4[i + 1].X - 58.5, listPoint4[i + 1].Y + 40.0f - 1.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y + 40.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y + 40.0f - 1.0f, 0);
            }
            //5号
            for (int i = 0; i < listPoint5.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint5[i].X - 58.5, listPoint5[i].Y + 50.0f - 1.0f, 0);
                GL.Vertex3(listPoint5[i + 1].X - 58.5, listPoint5[i + 1].Y + 50.0f - 1.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y + 50.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y + 50.0f - 1.0f, 0);
            }


            //-(负号)
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                // The minus bar for -10 spans x -60 to -59 at y -10, the mid-height of the 1 and 0
                // that span y -11 to -9.
                GL.Vertex3(listPointF[i].X - 60.0f, listPointF[i].Y-10.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 60.0f, listPointF[i + 1].Y-10.0f, 0);
            }

            //1号
            for (int i = 0; i < listPoint1.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint1[i].X - 58.0f, listPoint1[i].Y - 10.0f - 1.0f, 0);
                GL.Vertex3(listPoint1[i + 1].X - 58.0f, listPoint1[i + 1].Y - 10.0f - 1.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y - 10.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y - 10.0f - 1.0f, 0);
            }
            //-(负号)2
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                // Each later minus bar keeps x -60 and follows its label down by 10; it sits about
                // 1.5 left of the leading digit at -58.5.
                GL.Vertex3(listPointF[i].X - 60.0f, listPointF[i].Y - 20.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 60.0f, listPointF[i + 1].Y - 20.0f, 0);

            }



            //2号
            for (int i = 0; i < listPoint2.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint2[i].X - 58.5, listPoint2[i].Y - 20.0f - 1.0f, 0);
                GL.Vertex3(listPoint2[i + 1].X - 58.5, listPoint2[i + 1].Y - 20.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y - 20.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y - 20.0f - 1.0f, 0);

            }

            //-(负号)3

            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X - 60.0f, listPointF[i].Y - 30.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 60.0f, listPointF[i + 1].Y - 30.0f, 0);

            }
            //3号
            for (int i = 0; i < listPoint3.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint3[i].X - 58.5, listPoint3[i].Y - 30.0f - 1.0f, 0);
                GL.Vertex3(listPoint3[i + 1].X - 58.5, listPoint3[i + 1].Y - 30.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y - 30.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y - 30.0f - 1.0f, 0);
            }
            //-(负号)4

            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X - 60.0f, listPointF[i].Y - 40.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 60.0f, listPointF[i + 1].Y - 40.0f, 0);

            }
            //4号
            for (int i = 0; i < listPoint4.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint4[i].X - 58.5, listPoint4[i].Y - 40.0f - 1.0f, 0);
                GL.Vertex3(listPoint4[i + 1].X - 58.5, listPoint4[i + 1].Y - 40.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y - 40.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y - 40.0f - 1.0f, 0);


            }

            //-(负号)5
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X - 60.0f, listPointF[i].Y - 50.0f, 0);
                GL.Vertex3(listPointF[i + 1].X - 60.0f, listPointF[i + 1].Y - 50.0f, 0);

            }
            //5号
            for (int i = 0; i < listPoint5.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint5[i].X - 58.5, listPoint5[i].Y - 50.0f - 1.0f, 0);
                GL.Vertex3(listPoint5[i + 1].X - 58.5, listPoint5[i + 1].Y - 50.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X - 57.0f, listPoint0[i].Y - 50.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X - 57.0f, listPoint0[i + 1].Y - 50.0f - 1.0f, 0);
            }

            // The right column repeats every label starting at about x = +57, so values can be
            // read on both sides of the grid. The zero label here starts at +57 rather than being
            // centred.
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 57.0f, listPoint0[i].Y - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 57.0f, listPoint0[i + 1].Y - 1.0f, 0);

            }

            //1号
            for (int i = 0; i < listPoint1.Count - 1; i = i + 2)
            {
                // On the right side the leading digit is pinned at +57 and the zero moves instead:
                // +58 after the narrow 1, +58.5 after 2 to 5.
                GL.Vertex3(listPoint1[i].X + 57.0f, listPoint1[i].Y + 10.0f - 1.0f, 0);
                GL.Vertex3(listPoint1[i + 1].X + 57.0f, listPoint1[i + 1].Y + 10.0f - 1.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.0f, listPoint0[i].Y + 10.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.0f, listPoint0[i + 1].Y + 10.0f - 1.0f, 0);
            }
            //2号
            for (int i = 0; i < listPoint2.Count - 1; i = i + 2)
            {

                GL.Vertex3(listPoint2[i].X + 57.0f, listPoint2[i].Y + 20.0f - 1.0f, 0);
                GL.Vertex3(listPoint2[i + 1].X + 57.0f, listPoint2[i + 1].Y + 20.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.5, listPoint0[i].Y + 20.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.5, listPoint0[i + 1].Y + 20.0f - 1.0f, 0);

            }
            //3号
            for (int i = 0; i < listPoint3.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint3[i].X + 57.0f, listPoint3[i].Y + 30.0f - 1.0f, 0);
                GL.Vertex3(listPoint3[i + 1].X + 57.0f, listPoint3[i + 1].Y + 30.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.5, listPoint0[i].Y + 30.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.5, listPoint0[i + 1].Y + 30.0f - 1.0f, 0);

            }
            //4号
            for (int i = 0; i < listPoint4.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint4[i].X + 57.0f, listPoint4[i].Y + 40.0f - 1.0f, 0);
                GL.Vertex3(listPoint4[i + 1].X + 57.0f, listPoint4[i + 1].Y + 40.0f - 1.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.5, listPoint0[i].Y + 40.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.5, listPoint0[i + 1].Y + 40.0f - 1.0f, 0);
            }
            //5号
            for (int i = 0; i < listPoint5.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint5[i].X + 57.0f, listPoint5[i].Y + 50.0f - 1.0f, 0);
                GL.Vertex3(listPoint5[i + 1].X + 57.0f, listPoint5[i + 1].Y + 50.0f - 1.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.5, listPoint0[i].Y + 50.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.5, listPoint0[i + 1].Y + 50.0f - 1.0f, 0);
            }


            //-(负号)
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                // Minus bars on the right span +56 to +57, ending where the leading digit begins,
                // with the same mid-height y as on the left.
                GL.Vertex3(listPointF[i].X + 56.0f, listPointF[i].Y - 10.0f, 0);
                GL.Vertex3(listPointF[i + 1].X + 56.0f, listPointF[i + 1].Y - 10.0f, 0);
            }

            //1号
            for (int i = 0; i < listPoint1.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint1[i].X + 57.0f, listPoint1[i].Y - 10.0f - 1.0f, 0);
                GL.Vertex3(listPoint1[i + 1].X + 57.0f, listPoint1[i + 1].Y - 10.0f - 1.0f, 0);
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.0f, listPoint0[i].Y - 10.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.0f, listPoint0[i + 1].Y - 10.0f - 1.0f, 0);
            }
            //-(负号)2
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X + 56.0f, listPointF[i].Y - 20.0f, 0);
                GL.Vertex3(listPointF[i + 1].X + 56.0f, listPointF[i + 1].Y - 20.0f, 0);

            }



            //2号
            for (int i = 0; i < listPoint2.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint2[i].X + 57.0f, listPoint2[i].Y - 20.0f - 1.0f, 0);
                GL.Vertex3(listPoint2[i + 1].X + 57.0f, listPoint2[i + 1].Y - 20.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.5, listPoint0[i].Y - 20.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.5, listPoint0[i + 1].Y - 20.0f - 1.0f, 0);

            }

            //-(负号)3

            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X + 56.0f, listPointF[i].Y - 30.0f, 0);
                GL.Vertex3(listPointF[i + 1].X + 56.0f, listPointF[i + 1].Y - 30.0f, 0);

            }
            //3号
            for (int i = 0; i < listPoint3.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint3[i].X + 57.0f, listPoint3[i].Y - 30.0f - 1.0f, 0);
                GL.Vertex3(listPoint3[i + 1].X + 57.0f, listPoint3[i + 1].Y - 30.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.5, listPoint0[i].Y - 30.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.5, listPoint0[i + 1].Y - 30.0f - 1.0f, 0);
            }
            //-(负号)4

            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X + 56.0f, listPointF[i].Y - 40.0f, 0);
                GL.Vertex3(listPointF[i + 1].X + 56.0f, listPointF[i + 1].Y - 40.0f, 0);

            }
            //4号
            for (int i = 0; i < listPoint4.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint4[i].X + 57.0f, listPoint4[i].Y - 40.0f - 1.0f, 0);
                GL.Vertex3(listPoint4[i + 1].X + 57.0f, listPoint4[i + 1].Y - 40.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.5, listPoint0[i].Y - 40.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.5, listPoint0[i + 1].Y - 40.0f - 1.0f, 0);


            }

            //-(负号)5
            for (int i = 0; i < listPointF.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPointF[i].X + 56.0f, listPointF[i].Y - 50.0f, 0);
                GL.Vertex3(listPointF[i + 1].X + 56.0f, listPointF[i + 1].Y - 50.0f, 0);

            }
            //5号
            for (int i = 0; i < listPoint5.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint5[i].X + 57.0f, listPoint5[i].Y - 50.0f - 1.0f, 0);
                GL.Vertex3(listPoint5[i + 1].X + 57.0f, listPoint5[i + 1].Y - 50.0f - 1.0f, 0);

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 58.5, listPoint0[i].Y - 50.0f - 1.0f, 0);
                GL.Vertex3(listPoint0[i + 1].X + 58.5, listPoint0[i + 1].Y - 50.0f - 1.0f, 0);
            }

                // Closes the single black Lines batch that holds both label columns.
                GL.End();
        }

        /// <summary>
        /// 画出Z轴上的刻度值
        /// </summary>
        private void DrawZAxesNum()
        {

            //Blue

            GL.Begin(BeginMode.Lines);
            GL.Color4(0.0f, 0f, 1f, 1.0f);

            //Z号
            for (int i = 0; i < listPointZ.Count - 1; i = i + 2)
            {

                // Points are written as (glyph x, 0, glyph y), so the glyph lies flat in the y = 0
                // plane and its vertical becomes world z. Z is placed at z 60.5 to 62.5.
                GL.Vertex3(listPointZ[i].X - 0.5, 0, listPointZ[i].Y + 60f + 0.5);
                GL.Vertex3(listPointZ[i + 1].X - 0.5, 0, listPointZ[i + 1].Y + 60f + 0.5);

            }

            GL.End();

            //Blue

            GL.Begin(BeginMode.Lines);
            // Blue is set again because a new Begin block starts. Only non-negative labels 0 to 50
            // are drawn along z.
            GL.Color4(0.0f, 0f, 1f, 1.0f);

            //0号
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                // Labels start at x = 1, beside the z axis, and z - 1 centres each glyph on its
                // tick, so 0 spans z -1 to 1.
                GL.Vertex3(listPoint0[i].X + 1.0f, 0, listPoint0[i].Y - (1.0f));
                GL.Vertex3(listPoint0[i + 1].X + 1.0f, 0, listPoint0[i + 1].Y - (1.0f));

            }

            //1号
            for (int i = 0; i < listPoint1.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint1[i].X + 1.0f, 0, listPoint1[i].Y + 10.0f - (1.0f));
                GL.Vertex3(listPoint1[i + 1].X + 1.0f, 0, listPoint1[i + 1].Y + 10.0f - (1.0f));
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                // For 10 the zero starts at x = 2 after the narrow 1. Labels 20 to 50 put it at
                // 2.5, the same narrow-1 versus 1.5-pitch rule as the X and Y passes.
                GL.Vertex3(listPoint0[i].X +  2.0f, 0, listPoint0[i].Y + 10.0f - (1.0f));
                GL.Vertex3(listPoint0[i + 1].X + 2.0f, 0, listPoint0[i + 1].Y + 10.0f - (1.0f));
            }
            //2号
            for (int i = 0; i < listPoint2.Count - 1; i = i + 2)
            {

                GL.Vertex3(listPoint2[i].X + 1.0f, 0, listPoint2[i].Y + 20.0f - (1.0f));
                GL.Vertex3(listPoint2[i + 1].X + 1.0f, 0, listPoint2[i + 1].Y + 20.0f - (1.0f));

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 2.5, 0, listPoint0[i].Y + 20.0f - (1.0f));
                GL.Vertex3(listPoint0[i + 1].X + 2.5, 0, listPoint0[i + 1].Y + 20.0f - (1.0f));

            }
            //3号
            for (int i = 0; i < listPoint3.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint3[i].X + 1.0f, 0, listPoint3[i].Y + 30.0f - (1.0f));
                GL.Vertex3(listPoint3[i + 1].X + 1.0f, 0, listPoint3[i + 1].Y + 30.0f - (1.0f));

            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X +2.5, 0, listPoint0[i].Y + 30.0f - (1.0f));
                GL.Vertex3(listPoint0[i + 1].X + 2.5, 0, listPoint0[i + 1].Y + 30.0f - (1.0f));

            }
            //4号
            for (int i = 0; i < listPoint4.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint4[i].X + 1.0f, 0, listPoint4[i].Y + 40.0f - (1.0f));
                GL.Vertex3(listPoint4[i + 1].X + 1.0f, 0, listPoint4[i + 1].Y + 40.0f - (1.0f));
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 2.5, 0, listPoint0[i].Y + 40.0f - (1.0f));
                GL.Vertex3(listPoint0[i + 1].X + 2.5, 0, listPoint0[i + 1].Y + 40.0f - (1.0f));
            }
            //5号
            for (int i = 0; i < listPoint5.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint5[i].X + 1.0f, 0, listPoint5[i].Y + 50.0f - (1.0f));
                GL.Vertex3(listPoint5[i + 1].X + 1.0f, 0, listPoint5[i + 1].Y + 50.0f - (1.0f));
            }
            for (int i = 0; i < listPoint0.Count - 1; i = i + 2)
            {
                GL.Vertex3(listPoint0[i].X + 2.5, 0, listPoint0[i].Y + 50.0f - (1.0f));
                GL.Vertex3(listPoint0[i + 1].X + 2.5, 0, listPoint0[i + 1].Y + 50.0f - (1.0f));
            }
            // Ends the blue batch; nothing here draws negative z labels.
            GL.End();
        }


              ///<summary>
            ///画自定义坐标轴刻度
            ///</summary>
        private void DrawXAxesNum_New()
        {
                // The half-extent is truncated to an integer before being held as a float, so
                // labels land on whole units. With m_3DArea = 105, the quotient 52.5 becomes 52.
                float area = (int)(GlobalManager.HM_GlobalData._SystemParam.m_3DArea / 2.0);
                // Spacing between labels. Both loops below advance by it, so they depend on it
                // being greater than zero; a zero step leaves the counter where it is.
                int interval = GlobalManager.HM_GlobalData._SystemParam.m_Horizontal3D;

                //X轴(C#应注意：近大远小的现象)
                GL.Begin(BeginMode.Lines);
                // Only the letter is red; DrawValueXY sets black for the numbers in blocks of its
                // own.
                GL.Color4(1.0f, 0.0f, 0.0f, 1.0f);

                for (int i = 0; i < listPointX.Count - 1; i = i + 2)
                {

                    // The X letter sits 10 units past the positive end. With area = 50 it spans x
                    // 60 to 61.333, the same spot DrawXAxesNum uses.
                    GL.Vertex3(listPointX[i].X  + 10.0f + area, listPointX[i].Y - 1.0f, 0);
                    GL.Vertex3(listPointX[i + 1].X  + 10.0f + area, listPointX[i + 1].Y - 1.0f, 0);

                }

                // The letter's block must be closed here, because DrawValueXY opens its own
                // GL.Begin and OpenGL does not allow nested Begin blocks.
                GL.End();

                //X轴坐标数(若是黄金比例,应该小于area)
                for (int i = 0; i <= area; i = i + interval)
                {
                    // Each label starts 1 unit left of its tick at x = i - 1 and sits at y = -area
                    // - 4, below the near edge. With area 50 and interval 20 this prints 0, 20 and
                    // 40 at y = -54.
                    DrawValueXY(i, i-1, -area-4);
                    // When the next step would pass the end, the end value itself is also printed,
                    // so 0, 20, 40 is followed by 50. If area is a multiple of interval, the last
                    // step and this call emit the same value at the same spot.
                    if (i + interval > area)
                    {
                        // (int)area turns the float back into the label value; it is already a
                        // whole number because of the truncation above.
                        DrawValueXY((int)area, area - 1, -area - 4);
                    }
                }
                // The negative sweep starts at 0 again, so 0 is emitted by both loops at the same
                // position. For the same settings it then gives -20, -40 and the closing -50.
                for (int i = 0; i >= -area; i = i - interval)
                {
                    // Negative values reach DrawValueXY unchanged; the bar is added there, 1.2 to
                    // the left of x = i - 1.
                    DrawValueXY(i, i-1, -area - 4);
                    if (i - interval < -area)
                    {
                        // Prints the exact negative end, for example -50, when the step would
                        // overshoot it.
                        DrawValueXY(-(int)area, -area - 1, -area - 4);
                    }
                }
        }

            ///<summary>
            ///画自定义坐标轴刻度
            ///</summary>
        private void DrawYAxesNum_New()
        {
                // Same truncated half-extent and step as the X pass, read again here so each pass
                // stands alone.
                float area = (int)(GlobalManager.HM_GlobalData._SystemParam.m_3DArea / 2.0);
                int interval = GlobalManager.HM_GlobalData._SystemParam.m_Horizontal3D;

                //Y轴(C#应注意：近大远小的现象)
                GL.Begin(BeginMode.Lines);
                GL.Color4(0.0f, 1f, 0f, 1.0f);

                for (int i = 0; i < listPointY.Count - 1; i = i + 2)
                {

                    // Letter Y is centred on x = 0 and raised to start at area + 10.5, above the
                    // top end of the axis.
                    GL.Vertex3(listPointY[i].X - 0.5, listPointY[i].Y + (area + 10.0f) + 0.5, 0);
                    GL.Vertex3(listPointY[i + 1].X - 0.5, listPointY[i + 1].Y + (area + 10.0f) + 0.5, 0);

                }

                GL.End();


                // Left column: labels at x = -area - 5 with y = i - 1, which centres each 2-tall
                // glyph on its tick height. With area 50 they start at x = -55.
                for (int i = 0; i <= area; i = i + interval)
                {
                    DrawValueXY(i, -area - 5, i-1);
                    // Same end rule as the X pass: when the next step overshoots, the exact top
                    // value is added.
                    if (i + interval > area)
                    {
                        DrawValueXY((int)area, -area - 5, area - 1);
                    }
                }
                // The downward sweep mirrors the upward one in the left column, including a second
                // 0 at the same spot.
                for (int i = 0; i >= -area; i = i - interval)
                {
                    DrawValueXY(i, -area - 5, i-1);
                    if (i - interval < -area)
                    {
                        DrawValueXY(-(int)area, -area - 5, -area - 1);
                    }
                }

                // Right column: the same values again at x = area + 3, so the grid is labelled on
                // both sides. With area 50 that is x = 53.
                for (int i = 0; i <= area; i = i + interval)
                {
                    DrawValueXY(i, area + 3, i-1);
                    if (i + interval > area)
                    {
                        DrawValueXY((int)area, area + 3, area - 1);
                    }
                }
                // Negative labels in the right column. The minus bar lands at area + 1.8 to area +
                // 2.8, just before the digits.
                for (int i = 0; i >= -area; i = i - interval)
                {
                    DrawValueXY(i, area + 3, i - 1);
                    if (i - interval < -area)
                    {
                        DrawValueXY(-(int)area, area + 3, -area - 1);
                    }
                }
        }

            ///<summary>
            ///画自定义坐标轴刻度
            ///</summary>
        private void DrawZAxesNum_New()
        {
                // Same truncated half-extent and step as the other passes.
                float area = (int)(GlobalManager.HM_GlobalData._SystemParam.m_3DArea / 2.0);
                int interval = GlobalManager.HM_GlobalData._SystemParam.m_Horizontal3D;

                //Z轴(C#应注意：近大远小的现象)
                GL.Begin(BeginMode.Lines);
                GL.Color4(0.0f, 0f, 1f, 1.0f);

                //Z号
                for (int i = 0; i < listPointZ.Count - 1; i = i + 2)
                {

                    // Letter Z lies in the y = 0 plane, centred on x = 0, starting at z = area +
                    // 10.5 beyond the positive z end.
                    GL.Vertex3(listPointZ[i].X - 0.5, 0, listPointZ[i].Y + area + 10.0f + 0.5);
                    GL.Vertex3(listPointZ[i + 1].X - 0.5, 0, listPointZ[i + 1].Y + area + 10.0f + 0.5);

                }

                // Closed before the label loops because DrawValueZ opens Begin blocks of its own.
                GL.End();

                for (int i = 0; i <= area; i = i + interval)
                {
                    // Z labels start at x = 2 beside the axis, with z = i - 1 centring each glyph
                    // on its tick. The end-value and shared-zero behaviour matches the X pass.
                    DrawValueZ(i, 2, i-1);
                    if (i + interval > area)
                    {
                        DrawValueZ((int)area, 2, area - 1);
                    }
                }
                // Negative z values are passed as they are; DrawValueZ draws their minus bar in
                // blue at x 0.8 to 1.8.
                for (int i = 0; i >= -area; i = i - interval)
                {
                    DrawValueZ(i, 2, i-1);
                    if (i - interval < -area)
                    {
                        DrawValueZ(-(int)area, 2, -area - 1);
                    }
                }
        }

        /// <summary>
        /// 获取数字的顶点集合
        /// </summary>
        /// <param name="num">数字</param>
        /// <returns>数字的顶点集合</returns>
        private List<PointF> GetNumVertex(int num)
        {
            // Returns the shared list itself, not a copy, so callers must only read it. Any number
            // outside 0 to 9 gives null; the two callers avoid this because they pass single
            // decimal digits of a non-negative value.
            switch (num)
            {
                case 0:
                    return listPoint0;
                case 1:
                    return listPoint1;
                case 2:
                    return listPoint2;
                case 3:
                    return listPoint3;
                case 4:
                    return listPoint4;
                case 5:
                    return listPoint5;
                case 6:
                    return listPoint6;
                case 7:
                    return listPoint7;
                case 8:
                    return listPoint8;
                case 9:
                    return listPoint9;
            }
            return null;
        }

            ///<summary>
            ///显示坐标轴的坐标值
            ///</summary>
            ///<param name="value">坐标轴的值</param>
        private void DrawValueXY(int value, float x, float y)
        {

            //负号先绘制
            if (value < 0)
            {

                // Once the bar is queued, the digits come from the magnitude. int.MinValue has no
                // positive counterpart, and Math.Abs throws OverflowException for it.
                value = Math.Abs(value);

                // The bar gets a Begin/End of its own, closed before the digit block opens, so the
                // two blocks never nest.
                GL.Begin(BeginMode.Lines);
                GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);

                for (int i = 0; i < listPointF.Count - 1; i = i + 2)
                {
                    // The bar spans x - 1.2 to x - 0.2, ending 0.2 before the first digit, and is
                    // raised by 1 to the middle of the cell. For -20 at x = -21 it runs from -22.2
                    // to -21.2 at y + 1.
                    GL.Vertex3(listPointF[i].X + (x - 1.2), listPointF[i].Y + (y + 1.0f), 0);
                    GL.Vertex3(listPointF[i + 1].X + (x - 1.2), listPointF[i + 1].Y + (y + 1.0f), 0);
                }

                GL.End();
            }

            // The decimal string of a non-negative value holds only digit characters, most
            // significant first, so glyph order matches reading order.
            string str = value.ToString();

            int[] num = new int[str.Length];

            for (int i = 0; i < str.Length; i++)
            {
                // Convert.ToInt32 on a char gives its UTF-16 code; subtracting 48, the code of
                // '0', turns '7' (55) into 7.
                num[i] = Convert.ToInt32(str[i]) - 48;
            }




            // Digits are black, like the bar, and all digits of one value share this single Lines
            // block.
            GL.Begin(BeginMode.Lines);
            GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);

            for (int i = 0; i < num.Length; i++)
            {
                // Each digit index maps to its glyph segments; the value is in 0 to 9 here, so a
                // list is returned rather than null.
                List<PointF> pStr = GetNumVertex(num[i]);

                for (int j = 0; j < pStr.Count - 1; j = j + 2)
                {
                    // Digit i moves right by i * 1.5, the 1.333 cell plus a small gap. For 140 at
                    // x = 139, the glyphs start at 139, 140.5 and 142, all lifted by y.
                    GL.Vertex3(pStr[j].X + x+i*1.5, pStr[j].Y + y, 0);
                    GL.Vertex3(pStr[j + 1].X + x+i*1.5, pStr[j + 1].Y + y, 0);
                }

            }

            GL.End();
        }

            ///<summary>
            ///显示Z轴的坐标值
            ///</summary>
            ///<param name="value">坐标轴的值</param>
        private void DrawValueZ(int value, float x, float z)
        {

            //负号先绘制
            if (value < 0)
            {

                // Same scheme as DrawValueXY, but points are written as (x, 0, z) so the label
                // lies in the y = 0 plane, and bar and digits are blue. int.MinValue makes
                // Math.Abs throw here as well.
                value = Math.Abs(value);

                GL.Begin(BeginMode.Lines);
                GL.Color4(0.0f, 0.0f, 1.0f, 1.0f);

                for (int i = 0; i < listPointF.Count - 1; i = i + 2)
                {
                    // The bar spans x - 1.2 to x - 0.2 at depth z + 1, the middle of the glyph.
                    // For -20 with x = 2 and z = -21 it runs from 0.8 to 1.8 at z = -20.
                    GL.Vertex3(listPointF[i].X + (x - 1.2), 0, listPointF[i].Y + (z + 1.0f));
                    GL.Vertex3(listPointF[i + 1].X + (x - 1.2), 0, listPointF[i + 1].Y + (z + 1.0f));
                }

                GL.End();
            }

            string str = value.ToString();

            int[] num = new int[str.Length];

            for (int i = 0; i < str.Length; i++)
            {
                // Char code minus 48 gives the digit, as in DrawValueXY; the string has no sign
                // because the value was made non-negative above.
                num[i] = Convert.ToInt32(str[i]) - 48;
            }


            // A second blue block for the digits, opened only after the bar's block has ended.
            GL.Begin(BeginMode.Lines);
            GL.Color4(0.0f, 0.0f, 1.0f, 1.0f);

            for (int i = 0; i < num.Length; i++)
            {
                List<PointF> pStr = GetNumVertex(num[i]);

                for (int j = 0; j < pStr.Count - 1; j = j + 2)
                {
                    // Digits advance along x by 1.5 per place while z stays fixed, so a
                    // multi-digit z label reads left to right across the axis.
                    GL.Vertex3(pStr[j].X + x+i*1.5, 0, pStr[j].Y + z);
                    GL.Vertex3(pStr[j + 1].X + x+i*1.5, 0, pStr[j + 1].Y + z);
                }

            }

            GL.End();
        }

        #endregion
    }
}
