// Stand-in for OpenTK's GLControl (the OpenTK.GLControl package, not served): a UserControl whose window
// gets an OpenGL context from OpenTK 2.0's GraphicsContext when its handle is created. Under Mono the window
// is an X11 window of Mono's own display (read from System.Windows.Forms.XplatUIX11); on Windows a Win32 one.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        private readonly GraphicsMode mode;
        private readonly int major, minor;
        private readonly GraphicsContextFlags flags;
        private IGraphicsContext context;
        private IWindowInfo window;

        public GLControl() : this(GraphicsMode.Default, 1, 0, GraphicsContextFlags.Default) { }

        public GLControl(GraphicsMode mode, int major, int minor, GraphicsContextFlags flags)
        {
            this.mode = mode;
            this.major = major;
            this.minor = minor;
            this.flags = flags;
            // GL draws the whole window itself: no background paint and no Forms double buffer over it.
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            DoubleBuffered = false;
        }

        public bool VSync
        {
            get { return context != null && context.SwapInterval != 0; }
            set { if (context != null) context.SwapInterval = value ? 1 : 0; }
        }

        public void MakeCurrent()
        {
            context.MakeCurrent(window);
        }

        public void SwapBuffers()
        {
            context.SwapBuffers();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            Type x11 = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
            if (x11 != null)
            {
                Toolkit.Init(new ToolkitOptions { Backend = PlatformBackend.PreferX11 });
                BindingFlags all = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
                IntPtr display = (IntPtr)x11.GetField("DisplayHandle", all).GetValue(null);
                IntPtr root = (IntPtr)x11.GetField("RootWindow", all).GetValue(null);
                int screen = (int)x11.GetField("ScreenNo", all).GetValue(null);
                window = Utilities.CreateX11WindowInfo(display, screen, Handle, root, IntPtr.Zero);
            }
            else
            {
                Toolkit.Init();
                window = Utilities.CreateWindowsWindowInfo(Handle);
            }
            context = new GraphicsContext(mode, window, major, minor, flags);
            context.MakeCurrent(window);
            ((IGraphicsContextInternal)context).LoadAll();
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (context != null)
            {
                context.Dispose();
                context = null;
            }
            window = null;
            base.OnHandleDestroyed(e);
        }

        // Each control paints and sizes its viewport in its own context: several views may be open at once.
        protected override void OnPaint(PaintEventArgs e)
        {
            if (context != null) MakeCurrent();
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            if (context != null)
            {
                context.Update(window);
                MakeCurrent();
                // Mesa's software GL (as under Xvfb) takes the window's new size at a swap: without
                // this one the first paint after a resize draws at the old size.
                context.SwapBuffers();
            }
            base.OnResize(e);
        }
    }
}
