/*
 * Draws a scaled preview of one or more point sequences onto a control. Callers fill the chart
 * with Study objects, then call Draw, which paints the background and computes one bounding box
 * over every study's points. It scales that box to fit 90% of the client area times the zoom,
 * centres it, and draws each study's axes and its type-2 segments with a short pause between them.
 * Draw records the client size, and IsInChart tests against that size, so IsInChart only gives
 * useful answers after a Draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 打标预览图：把点序列（1 跳转，2 打标）按比例逐段画到控件上
    /// </summary>
    public class Chart
    {
        /// <summary>
        /// 一组预览数据：点、点类型（1 跳转，2 打标）和颜色
        /// </summary>
        public class Study
        {
            /// <summary>
            /// Points, Types and Rgbs are parallel: Draw reads Types[i] and Rgbs[i] for every index
            /// of Points, so both must be at least as long as Points.
            /// </summary>
            public PointF[] Points;
            public int[] Types;
            public int[] Rgbs;
            public Color Axes_color = Color.Black;

            public Study(PointF[] points, int[] types, int[] rgbs)
            {
                Points = points;
                Types = types;
                Rgbs = rgbs;
            }
        }

        private List<Study> m_studies;
        /// <summary>
        /// A percentage where 100 means fit to the control; it scales the fit factor in Draw.
        /// </summary>
        private int m_nZoom = 100;
        /// <summary>
        /// Set by Draw from the client size; it stays zero until then.
        /// </summary>
        private SizeF m_drawSize;
        //绘制速度 1..100，越大越快
        public int m_draw_speed = 100;
        //背景类型：0 颜色，1 图片
        public int m_backgroundtype = 0;
        public string m_filepath;
        public Color m_back_color = Color.DimGray;
        public Font Font = new Font("Arial", 9);

        public Chart(int nStudyCapacity)
        {
            m_studies = new List<Study>(nStudyCapacity);
        }

        public void Clear()
        {
            m_studies.Clear();
        }

        public void AddStudy(Study study)
        {
            m_studies.Add(study);
        }

        //! 缩放百分比增减，最小 10%
        public void Zoom(int nPercent)
        {
            // The result is clamped: at 100, Zoom(-95) would give 5 and stores 10 instead.
            m_nZoom = Math.Max(10, m_nZoom + nPercent);
        }

        //! 点是否落在上次绘制的区域内（区域左上角为 ptStart）
        public bool IsInChart(PointF ptStart, PointF pt)
        {
            // Contains excludes the far edges, so with the zero size left before any Draw this
            // always returns false.
            return new RectangleF(ptStart, m_drawSize).Contains(pt);
        }

        public void Draw(Control control)
        {
            using (Graphics g = control.CreateGraphics())
            {
                Rectangle rc = control.ClientRectangle;
                m_drawSize = rc.Size;
                // When image mode is set but the file is missing, the colour fill is used instead.
                if (m_backgroundtype == 1 && System.IO.File.Exists(m_filepath))
                {
                    using (Image img = Image.FromFile(m_filepath))
                        g.DrawImage(img, rc);
                }
                else
                {
                    using (Brush brush = new SolidBrush(m_back_color))
                        g.FillRectangle(brush, rc);
                }

                // The first point seeds a 0.001 box, so a single point or a straight line still
                // gives a non-zero width and height to divide by below.
                RectangleF bounds = RectangleF.Empty;
                foreach (Study study in m_studies)
                    foreach (PointF pt in study.Points)
                        bounds = bounds.IsEmpty ? new RectangleF(pt, new SizeF(0.001f, 0.001f)) : RectangleF.Union(bounds, new RectangleF(pt, SizeF.Empty));
                // With no points at all, only the background is painted and no axes are drawn.
                if (bounds.IsEmpty)
                    return;
                // Example: a 400×300 client and a 200×100 bounds give min(2, 3) = 2, times 0.9 =
                // 1.8 at zoom 100, or 0.9 at zoom 50.
                float scale = Math.Min(rc.Width / bounds.Width, rc.Height / bounds.Height) * 0.9f * m_nZoom / 100f;
                Func<PointF, PointF> toScreen = pt => new PointF(rc.Width / 2f + (pt.X - bounds.X - bounds.Width / 2) * scale, rc.Height / 2f + (pt.Y - bounds.Y - bounds.Height / 2) * scale);

                // Speed 100 gives 1 ms, which skips the sleep; speed 10 gives 10 ms per segment;
                // zero or a negative speed is clamped to 1, giving 100 ms.
                int nDelay = 100 / Math.Max(1, m_draw_speed);
                foreach (Study study in m_studies)
                {
                    PointF origin = toScreen(PointF.Empty);
                    using (Pen axes = new Pen(study.Axes_color))
                    {
                        g.DrawLine(axes, 0, origin.Y, rc.Width, origin.Y);
                        g.DrawLine(axes, origin.X, 0, origin.X, rc.Height);
                    }
                    // The loop starts at 1 because each segment ends at point i. A type-1 point
                    // draws nothing, but it still becomes the start of the next segment.
                    for (int i = 1; i < study.Points.Length; i++)
                    {
                        if (study.Types[i] != 2)
                            continue;
                        // Alpha is forced to 255, so RGB values stored without an alpha byte still
                        // draw opaque.
                        using (Pen pen = new Pen(Color.FromArgb(255, Color.FromArgb(study.Rgbs[i]))))
                            g.DrawLine(pen, toScreen(study.Points[i - 1]), toScreen(study.Points[i]));
                        // The sleep runs on the thread that called Draw, which blocks until every
                        // segment is drawn.
                        if (nDelay > 1)
                            Thread.Sleep(nDelay);
                    }
                }
            }
        }
    }
}
