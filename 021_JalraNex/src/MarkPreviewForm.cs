/*
 * Replays a marking job as an animated preview. A native disassembler turns the job into points of
 * four floats each. The form maps each point's first two values to pixels with a zoom factor and a
 * centre offset, and paints every point whose fourth value is 1 in blue on a background bitmap. A
 * background thread then steps nDrawIndex through the points at a pace set by the slider. Each
 * step is run on the UI thread through Invoke and turns the reached point red; a timer repaints
 * the box. Wheel zoom around the mouse moves the centre offset and rebuilds the whole preview.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Threading;

namespace JalraNex
{
    public partial class MarkPreviewForm : Office2007Form
    {
        #region 声明dll方法函数
        /// <summary>
        /// Cdecl entry point taking ANSI strings; it must run before thread_UDM_DeAsm, which reads
        /// the files named here.
        /// </summary>
        [DllImport("Trackmfc_DLL.dll", CharSet = CharSet.Ansi, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UDM_DeAsm_SetFilePath(string stBinFile, string stDebugInfoFile);

        /// <summary>
        /// Returns the number of points produced; PriviewStart treats zero or less as nothing to
        /// show.
        /// </summary>
        [DllImport("Trackmfc_DLL.dll", CharSet = CharSet.Ansi, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int thread_UDM_DeAsm();
        /// <summary>
        /// Writes into a buffer the caller owns; PriviewStart sizes it at four floats per point, as
        /// counted by the last thread_UDM_DeAsm call.
        /// </summary>
        [DllImport("Trackmfc_DLL.dll", CharSet = CharSet.Ansi, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UDM_SimCall_Data(IntPtr pudmData);
        [DllImport("Trackmfc_DLL.dll", CharSet = CharSet.Ansi, ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UDM_DeAsm_SetDrawValue(double value);
        #endregion

        /// <summary>
        /// Holds the timer so that Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region 自定义成员
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_ClearPicture;
        private DevComponents.DotNetBar.ButtonX buttonX_StopPreview;
        private DevComponents.DotNetBar.Controls.Slider Speed_slider;
        private PictureBox pictureBox_Preview;
        /// <summary>
        /// One stopwatch reused by every DelayUs call, which starts, stops and resets it each time;
        /// only the replay thread calls DelayUs.
        /// </summary>
        private Stopwatch timer = new Stopwatch();
        /// <summary>
        /// Index of the point the replay has reached. DrawCount advances it inside Invoke;
        /// PriviewStart, the clear button and the wrap at the end of the points set it back to 0.
        /// </summary>
        private int nDrawIndex = 0;
        /// <summary>
        /// Pixels per job unit; starts at 5 and is multiplied by 1.25 or 0.8 on each wheel notch.
        /// </summary>
        private double m_fZoomFactor = 5.0;
        /// <summary>
        /// Microseconds DelayUs waits between replay steps; stays 10 until the slider moves.
        /// </summary>
        private int dDisplayValue = 10;
        /// <summary>
        /// Background with the marked points painted in; rebuilt by every PriviewStart and changed
        /// pixel by pixel while the replay runs.
        /// </summary>
        private Bitmap bitBackGroupImage = null;
        private bool firstPreview = true;
    

        private float ScaleFileAndDataSize = 50;
        private float DataValueOffset = 0.02f;

        /// <summary>
        /// Pixel shift of the drawing origin from the box centre; SetZoomFator adds to it so the
        /// point under the mouse stays put.
        /// </summary>
        public Size_F centerPosOffset = new Size_F() { cx = 0, cy = 0 };



        /// <summary>
        /// Volatile because the replay thread reads it in its loop while the UI thread clears it on
        /// closing; it also gates the timer repaint.
        /// </summary>
        private volatile bool bDrawEnable = true;
        private System.Drawing.Drawing2D.GraphicsPath path = new GraphicsPath();
        /// <summary>
        /// Last mouse position inside the box, in box pixels; it anchors the zoom.
        /// </summary>
        private PointF mouseCurrentPosition = new PointF(0, 0);

        /// <summary>
        /// Set by any mouse move over the box and cleared on leave; OnMouseWheel does nothing while
        /// it is false.
        /// </summary>
        private bool isInZoomArea = false;

        /// <summary>
        /// Static, so every instance of the form shares one replay thread.
        /// </summary>
        private static Thread thread = null;
        #endregion

        /// <summary>
        /// Points already in pixel coordinates; only those whose a field is 1 are painted, and the
        /// color field is set while a replay pass is reaching them.
        /// </summary>
        private DrawPoint[] drawPoint;
        private Stopwatch sw;
        private int nDrawLength = 0;
        
        private float scale = 1.0f;
        private DevComponents.DotNetBar.ButtonX buttonX_preview;
        public struct Size_F
        {
            public float cx;
            public float cy;
        }

        /// <summary>
        /// Only builds the controls; the replay thread is created in Form1_Load.
        /// </summary>
        public MarkPreviewForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control layout comes from the resource file; this method sets styles and wires the event
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkPreviewForm));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX_ClearPicture = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_StopPreview = new DevComponents.DotNetBar.ButtonX();
            this.Speed_slider = new DevComponents.DotNetBar.Controls.Slider();
            this.pictureBox_Preview = new System.Windows.Forms.PictureBox();
            this.buttonX_preview = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonX_ClearPicture);
            this.panelEx1.Controls.Add(this.buttonX_StopPreview);
            this.panelEx1.Controls.Add(this.Speed_slider);
            this.panelEx1.Controls.Add(this.pictureBox_Preview);
            this.panelEx1.Controls.Add(this.buttonX_preview);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // buttonX_ClearPicture
            // 
            resources.ApplyResources(this.buttonX_ClearPicture, "buttonX_ClearPicture");
            this.buttonX_ClearPicture.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ClearPicture.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_ClearPicture.Name = "buttonX_ClearPicture";
            this.buttonX_ClearPicture.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ClearPicture.Click += new System.EventHandler(this.buttonX_ClearPicture_Click);
            // 
            // buttonX_StopPreview
            // 
            resources.ApplyResources(this.buttonX_StopPreview, "buttonX_StopPreview");
            this.buttonX_StopPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_StopPreview.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_StopPreview.Name = "buttonX_StopPreview";
            this.buttonX_StopPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_StopPreview.Click += new System.EventHandler(this.buttonX_StopPreview_Click);
            // 
            // Speed_slider
            // 
            resources.ApplyResources(this.Speed_slider, "Speed_slider");
            this.Speed_slider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Speed_slider.Minimum = 1;
            this.Speed_slider.Name = "Speed_slider";
            this.Speed_slider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Speed_slider.Value = 1;
            this.Speed_slider.ValueChanged += new System.EventHandler(this.Speed_slider_ValueChanged);
            // 
            // pictureBox_Preview
            // 
            resources.ApplyResources(this.pictureBox_Preview, "pictureBox_Preview");
            this.pictureBox_Preview.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.pictureBox_Preview.Name = "pictureBox_Preview";
            this.pictureBox_Preview.TabStop = false;
            this.pictureBox_Preview.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Preview_Paint);
            this.pictureBox_Preview.MouseLeave += new System.EventHandler(this.pictureBox_Preview_MouseLeave);
            this.pictureBox_Preview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Preview_MouseMove);
            // 
            // buttonX_preview
            // 
            resources.ApplyResources(this.buttonX_preview, "buttonX_preview");
            this.buttonX_preview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_preview.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_preview.Name = "buttonX_preview";
            this.buttonX_preview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_preview.Click += new System.EventHandler(this.buttonX_preview_Click);
            // 
            // MarkPreviewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MarkPreviewForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MarkPreviewForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MarkPreviewForm_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Preview)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The thread is created here but not started; PriviewStart starts it once there are
        /// points.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            thread = new Thread(DrawCount);
            this.MaximizeBox = false;
            this.CenterToScreen();


        }
        /// <summary>
        /// Moves focus to the form so wheel input can reach OnMouseWheel.
        /// </summary>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }
        /// <summary>
        /// 设置定时器时间刷新图片
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Refresh forces an immediate Paint, which draws the bitmap and the current-point
            // marker.
            if (bDrawEnable)
            {
                pictureBox_Preview.Refresh();
            }

        }
        /// <summary>
        /// 速度滑条改变事件
        /// </summary>
        private void Speed_slider_ValueChanged(object sender, EventArgs e)
        {

            Speed_slider.Text = Speed_slider.Value.ToString();
            // Higher slider values mean shorter waits: value 1 gives (101−1)×10 = 1000 µs, and
            // value 100 gives 10 µs.
            dDisplayValue = (101 - Speed_slider.Value) * 10;
        }
        /// <summary>
        /// 停止\继续 按钮事件
        /// </summary>
        private void buttonX_StopPreview_Click(object sender, EventArgs e)
        {
            if (thread != null)
            {
                // The button text marks the state: TalteNex._86 while the replay runs,
                // TalteNex._87 while it is paused.
                if (buttonX_StopPreview.Text == TalteNex._86)
                {
                    //停止
                    timer1.Enabled = false;
                    // Stopping the timer along with the thread freezes the picture on the last
                    // drawn step.
                    thread.Suspend();
                    buttonX_StopPreview.Text = TalteNex._87;
                }
                else
                {
                    // Resuming happens only if the thread really is suspended; in any other state
                    // the click changes nothing.
                    if (System.Threading.ThreadState.Suspended == thread.ThreadState)
                    {
                        timer1.Enabled = true;
                        thread.Resume();
                        buttonX_StopPreview.Text = TalteNex._86;
                    }

                }
            }
        }
        /// <summary>
        /// 清屏
        /// </summary>
        private void buttonX_ClearPicture_Click(object sender, EventArgs e)
        {
            // Any exception is swallowed, and the steps after the throwing call are skipped.
            try
            {
                // The thread is resumed first because aborting a suspended thread throws.
                if (System.Threading.ThreadState.Suspended == thread.ThreadState)
                {
                    thread.Resume();
                }
                // Only the screen is cleared; drawPoint and the bitmap stay, so a later repaint of
                // the box shows them again.
                Graphics pG = pictureBox_Preview.CreateGraphics();
                pG.Clear(pictureBox_Preview.BackColor);
                timer1.Enabled = false;
                nDrawIndex = 0;
                buttonX_StopPreview.Enabled = false;
                buttonX_StopPreview.Text = TalteNex._86;
                // After the abort the thread is no longer alive, so the next PriviewStart creates
                // a new one.
                thread.Abort();
            }
            catch (Exception)
            {

            }
        }

        private void buttonX_preview_Click(object sender, EventArgs e)
        {
            PriviewStart();
            firstPreview = false;


        }

        /// <summary>
        /// Simulates the job the main window wrote to udm.bin through Trackmfc_DLL, one point every
        /// DataValueOffset mm, lays the points out at the current zoom, paints the marked ones on a
        /// fresh background and starts the replay if none runs. A job the simulator can't read
        /// leaves the view empty.
        /// </summary>
        private void PriviewStart()
        {
            UDM_DeAsm_SetFilePath(AppDomain.CurrentDomain.BaseDirectory + "udm.bin", AppDomain.CurrentDomain.BaseDirectory + "udm.txt");
            UDM_DeAsm_SetDrawValue(DataValueOffset);
            // Runs the native disassembly on the UI thread and waits for it.
            nDrawLength = thread_UDM_DeAsm();
            if (nDrawLength <= 0)
            {
                return;
            }
            // Example: 3 points give 12 floats, so 48 bytes are allocated.
            float[] values = new float[nDrawLength * 4];
            IntPtr pData = Marshal.AllocHGlobal(values.Length * sizeof(float));
            try
            {
                UDM_SimCall_Data(pData);
                // The copy happens before the free in the finally block, which also runs if the
                // native call throws.
                Marshal.Copy(pData, values, 0, values.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(pData);
            }
            DrawPoint[] points = new DrawPoint[nDrawLength];
            for (int i = 0; i < nDrawLength; i++)
            {
                // With zoom 5, a 400×300 box and no offset, a value of (10, 10) becomes pixel
                // (250, 100); y is flipped so larger values go up.
                points[i].x = GetPixelFromValueX(values[i * 4]);
                points[i].y = GetPixelFromValueY(values[i * 4 + 1]);
                points[i].z = values[i * 4 + 2];
                points[i].a = values[i * 4 + 3];
            }
            // 32 bits a pixel, though the pixels are written as 24-bit (LockBits converts): under
            // Mono a 24-bit bitmap as large as the box is copied to the screen through X shared
            // memory, which fails under Xvfb and leaves the rest of that paint undrawn.
            bitBackGroupImage = new Bitmap(pictureBox_Preview.Width, pictureBox_Preview.Height, PixelFormat.Format32bppRgb);
            using (Graphics g = Graphics.FromImage(bitBackGroupImage))
            {
                g.Clear(pictureBox_Preview.BackColor);
            }
            // The blue layer is painted before drawPoint is swapped, so Paint never pairs the new
            // points with the old bitmap.
            RefreshImage(points);
            drawPoint = points;
            nDrawIndex = 0;
            // Unstarted means the first preview; not alive means a previous thread ended or was
            // aborted and cannot be restarted, so a new one is made.
            if (thread.ThreadState == System.Threading.ThreadState.Unstarted)
            {
                thread.Start();
            }
            else if (!thread.IsAlive)
            {
                thread = new Thread(DrawCount);
                thread.Start();
            }
            else
            {
                // A replay that runs or is paused goes on with the new points.
                return;
            }
            // The timer and the stop button are switched on only when a thread has just been
            // started.
            timer1.Enabled = true;
            buttonX_StopPreview.Enabled = true;
            buttonX_StopPreview.Text = TalteNex._86;
        }

        /// <summary>
        /// Locks the whole bitmap to write one pixel at byte offset y·Stride + 3x. The caller must
        /// pass coordinates inside the bitmap, since the pointer is not checked. Colours other than
        /// blue and red leave the pixel unchanged.
        /// </summary>
        private unsafe void SetPiexlValue(int x, int y, Color c)
        {
            int bitMapHeight = bitBackGroupImage.Height;
            int bitMapWidth = bitBackGroupImage.Width;
            BitmapData bitMapData = bitBackGroupImage.LockBits(new Rectangle(0, 0, bitMapWidth, bitMapHeight), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            //获得第一行的首位地址:
            //迭代指针存储图像数据首位，所以使用迭代指针访问数据
            byte* intPtrVoid;
            byte* ptr1;
            IntPtr vIntPtr = bitMapData.Scan0;

            intPtrVoid = (byte*)vIntPtr.ToPointer();//第一行数据指针
            vIntPtr = bitMapData.Scan0;
            ptr1 = (byte*)vIntPtr.ToPointer();
            //ptr为原点
            //指向第y行第x个像素
            intPtrVoid = (ptr1 + y * bitMapData.Stride + 3 * x);
            // Locked 24-bit data is stored blue, green, red, so blue puts 255 in the first byte.
            if (c == Color.Blue)
            {
                *intPtrVoid = 255;
                *(intPtrVoid + 1) = 0;
                *(intPtrVoid + 2) = 0;

            }
            else if (c == Color.Red)
            {
                *intPtrVoid = 0;
                *(intPtrVoid + 1) = 0;
                *(intPtrVoid + 2) = 255;
            }

            bitBackGroupImage.UnlockBits(bitMapData);
        }
        /// <summary>
        /// 刷新
        /// </summary>
        private unsafe void RefreshImage(DrawPoint[] p)
        {
            // Locks once for all the points, which is cheaper than SetPixel per point; coordinates
            // are truncated, so x = 12.7 lands in column 12.
            int bitMapHeight = bitBackGroupImage.Height;
            int bitMapWidth = bitBackGroupImage.Width;
            BitmapData bitMapData = bitBackGroupImage.LockBits(new Rectangle(0, 0, bitMapWidth, bitMapHeight), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            //获得第一行的首位地址:
            //迭代指针存储图像数据首位，所以使用迭代指针访问数据
            byte* intPtrVoid;
            byte* ptr1;
            IntPtr vIntPtr = bitMapData.Scan0;

            intPtrVoid = (byte*)vIntPtr.ToPointer();//第一行数据指针
            vIntPtr = bitMapData.Scan0;
            ptr1 = (byte*)vIntPtr.ToPointer();
            //ptr1为原点

            for (int i = 0; i < p.Length; i++)
            {
                if (p[i].a == 1)
                {
                    // Points off the bitmap on any side are skipped, so the pointer always stays
                    // inside the locked data.
                    if (p[i].x >= bitMapWidth || p[i].y >= bitMapHeight)
                        continue;
                    if (p[i].x < 0 || p[i].y < 0)
                        continue;
                    // Example: y = 2, x = 5 and a stride of 1200 give offset 2·1200 + 15 = 2415.
                    intPtrVoid = (ptr1 + (int)p[i].y * bitMapData.Stride + (int)p[i].x *3);
                    if (p[i].a == 1)//激光
                    {
                        *intPtrVoid = 255;
                        *(intPtrVoid + 1) = 0;
                        *(intPtrVoid + 2) = 0;
                    }
                    else
                    {
                        *(intPtrVoid + 1) = 247;
                        *intPtrVoid = 217;
                        *(intPtrVoid + 2) = 194;
                    }
                }
            }
            bitBackGroupImage.UnlockBits(bitMapData);
        }

        /// <summary>
        /// 窗体画图
        /// </summary>
        private void pictureBox_Preview_Paint(object sender, PaintEventArgs e)
        {
            // The bitmap is drawn at its own size from the top-left corner; it was built to the
            // box's size.
            Graphics pG = e.Graphics;
            pG.Clear(pictureBox_Preview.BackColor);
            Point centerPos = new Point(pictureBox_Preview.Width / 2, pictureBox_Preview.Height / 2);

            if (drawPoint != null)
            {
                if (bitBackGroupImage != null)
                {
                    pG.DrawImage(bitBackGroupImage, 0, 0, bitBackGroupImage.Width, bitBackGroupImage.Height);

                }
                if (drawPoint.Length > 0)
                {
                    if (nDrawIndex < drawPoint.Length)
                    {
                        // The strict bounds keep the 2-pixel circle around the point inside the
                        // box.
                        if (drawPoint[nDrawIndex].x > 0 &&
                            drawPoint[nDrawIndex].x < pictureBox_Preview.Width - 2 &&
                            drawPoint[nDrawIndex].y > 0 &&
                            drawPoint[nDrawIndex].y < pictureBox_Preview.Height - 2)
                        {
                            pG.DrawArc(new System.Drawing.Pen(Color.Red, 2), drawPoint[nDrawIndex].x - 1, drawPoint[nDrawIndex].y - 1, 2, 2, 0, 360);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 线程执行完毕标志
        /// </summary>
        public bool threadFinish = false;
      
        /// <summary>
        /// 线程
        /// </summary>
        private void DrawCount()
        {
            // Any exception, such as Invoke failing once the form is gone or the abort, ends the
            // loop silently.
            try
            {
                while (bDrawEnable)
                {

                    DelayUs(dDisplayValue);
                    // Invoke blocks until the UI thread has run the step, so drawPoint, nDrawIndex
                    // and the bitmap are only changed on the UI thread.
                    this.Invoke(new EventHandler(delegate
                    {
                        nDrawIndex++;
                        // Example with 3 points: steps reach indexes 1 and 2, and the third step
                        // finds 3, wraps to 0 and repaints every marked point blue for the next
                        // pass.
                        if (drawPoint.Length > nDrawIndex)
                        {
                            drawPoint[nDrawIndex].color = true;
                            if (drawPoint[nDrawIndex].a == 1)
                            {
                                if (drawPoint[nDrawIndex].x > 0 && drawPoint[nDrawIndex].x < pictureBox_Preview.Width - 2 && drawPoint[nDrawIndex].y > 0 && drawPoint[nDrawIndex].y < pictureBox_Preview.Height - 2)
                                {
                                    // SetPixel rounds to the nearest pixel, so x = 12.7 is drawn
                                    // in column 13.
                                    bitBackGroupImage.SetPixel((int)(Math.Round(drawPoint[nDrawIndex].x, 0)), (int)(Math.Round(drawPoint[nDrawIndex].y, 0)), Color.Red);
                                }
                            }
                        }
                        else
                        {
                            nDrawIndex = 0;
                            for (int i = 0; i < drawPoint.Length; i++)
                            {
                                drawPoint[i].color = false;
                                if (drawPoint[i].a == 1)
                                {
                                    if (drawPoint[i].x >= 0 && drawPoint[i].x < pictureBox_Preview.Width - 2 && drawPoint[i].y >= 0 && drawPoint[i].y < pictureBox_Preview.Height - 2)
                                    {
                                        bitBackGroupImage.SetPixel((int)(Math.Round(drawPoint[i].x)), (int)(Math.Round(drawPoint[i].y, 0)), Color.Blue);
                                    }
                                }
                            }
                        }
                    })); //没有参数的调用
                }

            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// Spins rather than sleeps, which keeps a core busy but allows microsecond pacing. Ticks
        /// per microsecond use integer division: at a frequency of 10,000,000, 1000 µs means 10 ×
        /// 1000 = 10,000 ticks. A frequency below 1,000,000 gives 0 and no wait.
        /// </summary>
        private void DelayUs(int nTimerCount)
        {
            timer.Start();
            while (timer.ElapsedTicks < (System.Diagnostics.Stopwatch.Frequency / (1000000L)) * nTimerCount) //1毫秒=1000微秒
            {
            }
            timer.Stop();
            timer.Reset();
        }
        /// <summary>
        /// Clearing bDrawEnable first lets the loop end on its own; the abort then covers a thread
        /// that is waiting in Invoke or DelayUs.
        /// </summary>
        private void MarkPreviewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //关闭定时器
                bDrawEnable = false;
                timer1.Enabled = false;
                if (System.Threading.ThreadState.Running == thread.ThreadState)
                {
                    thread.Abort();
                }
                else if (System.Threading.ThreadState.Suspended == thread.ThreadState)
                {
                    // A suspended thread must be resumed before it can be aborted.
                    thread.Resume();
                    thread.Abort();
                }
                else
                {
                    thread.Abort();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void MarkPreviewForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }



        /// <summary>
        /// After the zoom the job is disassembled and laid out again at the new scale. Example:
        /// zoom 5 becomes 6.25 after one notch up and returns to 5 after one notch down.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!isInZoomArea)
                return;
            pictureBox_Preview.Refresh();

            if (e.Delta > 0)
            {
                SetZoomFator((float)1.25);

            }
            else
            {

                SetZoomFator((float)0.8);

            }


            PriviewStart();
        }

        private void MarkPreviewForm_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// 预览图片画图区域的鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_Preview_MouseMove(object sender, MouseEventArgs e)
        {
            isInZoomArea = true;
            mouseCurrentPosition.X = e.X;
            mouseCurrentPosition.Y = e.Y;
        }

        private void pictureBox_Preview_MouseLeave(object sender, EventArgs e)
        {
            isInZoomArea = false;
        }
        /// <summary>
        /// 设置缩放
        /// </summary>
        /// <param name="scale"></param>
        private void SetZoomFator(float scale)
        {
            //获取鼠标位置在原图上的坐标
            var srcMousePoint_old = new PointF((float)GetValueFromPixelX(mouseCurrentPosition.X), (float)GetValueFromPixelY(mouseCurrentPosition.Y));
            //新缩放在图片上的坐标
            var srcMousePoint = srcMousePoint_old;
            //图纸缩放
            m_fZoomFactor *= scale;
            var dstCenterPoint = new PointF();





            //图纸缩放完毕后，获取在压开后的鼠标坐标
            dstCenterPoint.X = GetPixelFromValueX(srcMousePoint.X);
            dstCenterPoint.Y = GetPixelFromValueY(srcMousePoint.Y);

            //庚盛移 + 鼠标偏移量
            float ox = 0;
            float oy = 0;
            // Example: width 400, offset 0, zoom 5 and mouse x 300 give value 20. At zoom 6.25
            // that lands at 325, so ox = −25 and the centre moves to 175; then 175 + 20·6.25 =
            // 300.
            ox = mouseCurrentPosition.X - dstCenterPoint.X;
            oy = mouseCurrentPosition.Y - dstCenterPoint.Y;

            centerPosOffset.cx += ox;
            centerPosOffset.cy += oy;
        }

        /// <summary>
        /// The box centre plus the accumulated zoom offset is where value 0 is drawn.
        /// </summary>
        private float GetCanvasCenterX()
        {
            return pictureBox_Preview.Width / 2f + centerPosOffset.cx;
        }

        private float GetCanvasCenterY()
        {
            return pictureBox_Preview.Height / 2f + centerPosOffset.cy;
        }

        /// <summary>
        /// Inverse of GetPixelFromValueX: pixel 250 at centre 200 and zoom 5 gives 10.
        /// </summary>
        public double GetValueFromPixelX(float pixel)
        {
            return (pixel - GetCanvasCenterX()) / m_fZoomFactor;
        }

        /// <summary>
        /// Subtracts the pixel from the centre because pixel rows grow downward while values grow
        /// upward.
        /// </summary>
        public double GetValueFromPixelY(float pixel)
        {
            return (GetCanvasCenterY() - pixel) / m_fZoomFactor;
        }

        public float GetPixelFromValueX(float fValue)
        {
            return (float)(GetCanvasCenterX() + fValue * m_fZoomFactor);
        }

        public float GetPixelFromValueY(float fValue)
        {
            return (float)(GetCanvasCenterY() - fValue * m_fZoomFactor);
        }

        /// <summary>
        /// Scales a length without the centre offset: 2 mm at zoom 5 is 10 pixels.
        /// </summary>
        public float Unit_mm_to_pixel(double fValueMM)
        {
            return Convert.ToSingle(fValueMM * m_fZoomFactor);
        }

        public PointF GetPixelFromValue(PointF ptVal)
        {
            return new PointF(GetPixelFromValueX(ptVal.X), GetPixelFromValueY(ptVal.Y));
        }

   
    }
}
