/*
 * Renders sliced 3D-print models in a WinForms OpenGL control (OpenTK GLControl), together with
 * projected layer outlines, a reference grid and coloured axes, and lets the mouse orbit, pan and
 * zoom the camera. OnPaint drives each frame: StartOGL clears and paints the gradient background,
 * UpdateProjectionMatrix runs only when sceneChanged is set, and SetCameraDirection applies
 * CameraEye, CameraCenter and CameraUpDir. Models, grid, axes, projections and slice outlines are
 * then drawn before EndOGL swaps buffers. Mouse handlers and a BackgroundWorker camera animator
 * change the camera and set sceneChanged; the worker hands each frame to the UI thread through
 * Invoke. A global bMap flag switches to an orthographic picking mode whose right-button release
 * raises m_Map_delegate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using OpenTK;
using System.Drawing;
using OpenTK.Graphics;
using System.ComponentModel;
using System.Diagnostics;
using FenneLin.Action3D;
using FenneLin.Shapes3D;
using CGlobalDataManager;
using FenneLin.Algorithm;
using System.Runtime.Serialization;
using System.Threading;

namespace FenneLin
{
    /// <summary>
    /// The serialization constructor and GetObjectData both have empty bodies, so ISerializable
    /// writes and restores none of the viewer's state. GetDeserializationViewData copies the shape
    /// list and global data from another instance instead.
    /// </summary>
    [Serializable]
    public class Viewer : OpenTK.GLControl, ISerializable   //继承GLControl,实现ISerializable 接口
    {
        #region 成员变量
        /// <summary>
        /// Assigned by GetGlobalData and copied across by GetDeserializationViewData.
        /// </summary>
        private GlobalData3D m_globalData = null;
        #region [Misc Mouse Variables]

        /// <summary>
        /// Last mouse position in client pixels. OnMouseMove briefly reuses both fields to hold the
        /// per-move delta, then resets them to the current position.
        /// </summary>
        private float fXPrev = 0, fYPrev = 0;
        /// <summary>
        /// When true, the next OnMouseMove only records the cursor position without moving the
        /// camera. UpdateProjectionMatrix and OnLoad set it so the first drag step after a
        /// projection change starts from a fresh reference point.
        /// </summary>
        private bool isFirstMove = false;
        /// <summary>
        /// Gates OnPaint and OnSizeChanged, because GL calls need the context that exists only once
        /// OnLoad has run. It is set at the end of OnLoad and cleared by ResourceDestory.
        /// </summary>
        private bool isLoaded = false;  // 判断OpenGL context 是否已经被加载

        // 计时器,更新视图
        private System.Windows.Forms.Timer invalidationTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Chosen in OnMouseDown from the buttons currently held and reset to Standard in
        /// OnMouseUp; OnMouseMove acts only while it is Panning, Zooming or Rotating.
        /// </summary>
        private CurrentMouseMode mouseMode = CurrentMouseMode.Standard;

        #endregion


        #region [FPS Variables]

        private Stopwatch stopWatch = Stopwatch.StartNew();
        private long lastTicks = 0;
        private List<double> lastFPS = new List<double>(10);
        #endregion
        #endregion
        #region Add new shape list by mxs
        /// <summary>
        /// 写入分层之后的模型的Shape
        /// </summary>
        private List<LorderiaShape3D> m_shapeList = new List<LorderiaShape3D>();
        /// <summary>
        /// Getter and setter share the m_shapeList reference, so a list assigned here is what
        /// PaintModelShape, PaintPrintPoint and ClearModels walk on their next call.
        /// </summary>
        public List<LorderiaShape3D> ShapeList
        {
            get { return m_shapeList; }
            set { m_shapeList = value; }
        }
        /// <summary>
        /// 对分层数据进行操作
        /// </summary>
        public List<LorderiaShape3D> ActionList = new List<LorderiaShape3D>();
        /// <summary>
        /// Appends only the first element of tempList. An empty list throws
        /// ArgumentOutOfRangeException, and a null list throws NullReferenceException.
        /// </summary>
        public void ConserveActionList(List<LorderiaShape3D> tempList)
        {
            ActionList.Add(tempList[0]);
        }
        #endregion

        #region [Public Flags]

        /// <summary>
        /// 可视化映射
        /// </summary>
        public Algorithm.ThreeDPrint td = null;
        /// <summary>
        /// Set by the second constructor. OnLoad calls its getProjectDataFromModel when update is
        /// true, so update requires a viewer built with a parent control.
        /// </summary>
        public UserControl3D fatherControl=null;
        //定义可视化事件
        public delegate void Map_delegate();

        /// <summary>
        /// Raised by OnMouseUp when a right-button release ends map mode, and cleared by
        /// ResourceDestory. A handler must be attached before map mode ends; otherwise the call
        /// throws and OnMouseUp's catch shows the error.
        /// </summary>
        public event Map_delegate m_Map_delegate;

        /// <summary>
        /// Gets / sets the camera eye-vector used in compilations of this form.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Vector CameraEye { get; private set; }
        /// <summary>
        /// Gets / sets the camera's viewing center.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Vector CameraCenter { get; private set; }
        /// <summary>
        /// Gets / sets the camera's up-direction vector.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Vector CameraUpDir { get; private set; }

        /// <summary>
        /// Gets / sets the gradient color that is drawn in the background. There is also a checkerboard type gradient drawn on the floor
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color GradientColor { get; set; }

        /// <summary>
        /// Gets / sets whether a checkerboard pattern should be overlaid on top of the gradient background.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowCheckerboard { get; set; }

        /// <summary>
        /// Gets omr sets the OpenGL shading model to use in compilations of this form.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private ShadingModel Shading { get; set; }
        /// <summary>
        /// Gets / sets whether an Ortographic View should be used, instead of a Perspective Projection View.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseOrthoProjection
        {
            // Backing field useOrtho is also written directly: UpdateProjectionMatrix forces it
            // true while bMap is set, and OnMouseUp clears it. Those writes bypass this setter.
            get { return useOrtho; }
            set
            {
                // Marks sceneChanged only on a real change, so setting the same value does not
                // trigger a projection rebuild on the next paint.
                if (value != useOrtho)
                {
                    useOrtho = value;
                    sceneChanged = true;
                }
            }
        }
        /// <summary>
        /// 模型显示状态
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PolygonDisplayMode DisplayMode { get; set; }


        /// <summary>
        /// Gets / sets the bounding box minimum values.
        /// </summary>
        public Vector BoundingBoxMin { get; private set; }
        /// <summary>
        /// Gets / sets the bounding box maximum values.
        /// </summary>
        public Vector BoundingBoxMax { get; private set; }

        /// <summary>
        /// 投影到切片平面上的点集，每一层是一种颜色
        /// </summary>
        public List<Layer3D> ProjectLayerList { get; set; }
        /// <summary>
        /// Parallel to ProjectLayerList. PaintProjectionPoint uses colour i for layer i, so this
        /// list needs at least as many entries as there are layers.
        /// </summary>
        public List<Color> ProjectPointColorList { get; set; }


        /// <summary>
        /// Enumerated type to define various drawing modes.
        /// </summary>
        public enum PolygonDisplayMode
        {
            /// <summary>
            /// In this mode the individual polygons will be drawn as filled polygons.
            /// </summary>
            Solid = 0,
            /// <summary>
            /// In this mode the individual polygons will be drawn as wireframe, with a fixed wireframe color.
            /// </summary>
  Wireframe = 1,
            /// <summary>
            /// In this mode all points of the object are drawn, without drawing the polygons. Use this mode for large CAD objects. It is much faster than drawing individual polygons.
            /// </summary>
            Point = 2,
            /// <summary>
            /// In this mode the object is drawn with solid polygons first, then the wireframe is overlayed over the object polygons. The wireframe color is fixed.
            /// </summary>
            SolidWireframe = 3,
            /// <summary>
            /// In this mode, only the title text will be drawn.
            /// </summary>
            NoDisplay = 4,
        }
        #endregion

        #region [Camera Settings / Viewing Settings]

        /// <summary>
        /// Degrees-to-radians factor. Rotate feeds raw mouse pixel deltas through it, so a 90-pixel
        /// drag turns the camera by 90 * MW_D2R = π/2 radians.
        /// </summary>
        private const double MW_D2R = Math.PI / 180.0;
        private const int patternNum = 20;
        /// <summary>
        /// Holds the current camera mode.
        /// </summary>
        private enum CurrentMouseMode { Standard, Panning, Zooming, Rotating };

        /// <summary>
        /// Chooses between GL.Ortho and Glu.Perspective in UpdateProjectionMatrix.
        /// </summary>
        private bool useOrtho = false;
        /// <summary>
        /// Multiplicative zoom factor. Zoom scales it and ResetCamera restores 1.
        /// UpdateProjectionMatrix multiplies the orthographic extents by it, so smaller values show
        /// a smaller region.
        /// </summary>
        private float zoom = 1.0f;
        /// <summary>
        /// Runs bgwCameraAnimator_DoWork, which drains cameraAnimations. SetCamera starts it
        /// whenever it is idle.
        /// </summary>
        private BackgroundWorker bgwCameraAnimator = new BackgroundWorker();

        /// <summary>
        /// Private struct used for camera animations.
        /// </summary>
        private struct CameraAnimation
        {
            /// <summary>
            /// Gets/sets the intended final camera position.
            /// </summary>
            public Vector NewPosition { get; set; }
            /// <summary>
            /// Gets / sets the new camera up-direction vector.
            /// </summary>
            public Vector NewUp { get; set; }
            /// <summary>
            /// Gets / sets the animation duration in milliseconds.
            /// </summary>
            public int AnimationLength { get; set; }
        }

        #endregion

        #region [Lighting / Rendering Settings]
        // 设置光照参数
        private readonly float[] diffuse = new[] { 0.9f, 0.9f, 0.9f, 1.0f };
        /// <summary>
        /// RGBA material colours plus a single shininess exponent, applied by InitLight. Two-sided
        /// lighting is enabled there, so front-facing polygons take the front set and back-facing
        /// polygons take the _back set.
        /// </summary>
        private readonly float[] front_mat_ambient = new[] { 0.1f, 0.1f, 0.1f, 1.0f };
        private readonly float[] front_mat_diffuse = new[] { 0.1f, 0.1f, 0.9f, 1.0f };
        private readonly float[] front_mat_specular = new[] { 1.0f, 1.0f, 1.0f, 1.0f };
        private readonly float[] front_mat_shininess = new[] { 128.0f };
        private readonly float[] front_mat_ambient_back = new[] { 0.1f, 0.1f, 0.1f, 1.0f };
        private readonly float[] front_mat_diffuse_back = new[] { 1.0f, 0.5803922f, 0.1f, 1.0f };
        private readonly float[] front_mat_specular_back = new[] { 0.5f, 0.5f, 0.5f, 1.0f };
        private readonly float[] front_mat_shininess_back = new[] { 64.0f };

        /// <summary>
        /// Requests 32-bit colour, a 32-bit depth buffer, 8 stencil bits, no multisampling and a
        /// 64-bit accumulation buffer, on a 3.1 context. Any exception during setup is swallowed,
        /// leaving the control with whatever state was already assigned.
        /// </summary>
        public Viewer()
            : base(new GraphicsMode(new ColorFormat(32), 32, 8, 0, new ColorFormat(64)), 3, 1, GraphicsContextFlags.Default)
        {
            try
            {
                // Keeps the control from shrinking to zero pixels, which would make the aspect
                // ratio in UpdateProjectionMatrix divide by a zero height. The default ±25 box
                // gives the clipping-plane pass a scene before any model sets bounds.
                this.MinimumSize = new Size(1, 1);
                BoundingBoxMin = new Vector(-25.0f, -25.0f, -25.0f);
                BoundingBoxMax = new Vector(25.0f, 25.0f, 25.0f);
                bgwCameraAnimator.WorkerSupportsCancellation = true;
                bgwCameraAnimator.DoWork += new DoWorkEventHandler(bgwCameraAnimator_DoWork);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same setup as the parameterless constructor, and also stores the parent control that
        /// OnLoad calls back when update is set.
        /// </summary>
        public Viewer(UserControl3D father)
            : base(new GraphicsMode(new ColorFormat(32), 32, 8, 0, new ColorFormat(64)), 3, 1, GraphicsContextFlags.Default)
        {
            try
            {
                fatherControl = father;
                this.MinimumSize = new Size(1, 1);
                BoundingBoxMin = new Vector(-25.0f, -25.0f, -25.0f);
                BoundingBoxMax = new Vector(25.0f, 25.0f, 25.0f);
                bgwCameraAnimator.WorkerSupportsCancellation = true;
                bgwCameraAnimator.DoWork += new DoWorkEventHandler(bgwCameraAnimator_DoWork);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Projects a point onto a plane.
        /// </summary>
        private float pbase_Plane(Vector P, Vector PLn, Vector PLV0, out Vector B)
        {
            // For the plane through PLV0 with normal PLn, r is the signed step along PLn that
            // lands P on the plane, and B = P + r·PLn is the foot of the perpendicular. Example: P
            // (0,0,10), PLn (0,0,1), PLV0 (0,0,2) gives dup -8, dsub 1, r -8, B (0,0,2), distance
            // 8.
            float dup = -(PLn * (P - PLV0));
            float dsub = PLn * PLn;  //正交
            float r = dup / dsub;
            // In UpdateProjectionMatrix, P is the eye and PLn points from center to eye. A
            // positive r means the corner lies further along that direction than the eye, on the
            // side the camera faces away from. The method returns -1, and the caller clamps that
            // corner to znear.
            if (r > 0)
            {
                //in front of camera, CameraEyeToPoint and ViewDirection have an angle lager than 90
                B = new Vector();
                return -1; // which means all verties are in front of cameras
            }
            else
            {
                //behind camera
                B = P + r * PLn;
                return ~(P - B); //Projection from eye to plane should be the two squares's distance
            }
        }
        /// <summary>
        /// Set by any camera or projection change. OnPaint clears it and rebuilds the projection
        /// matrix only when it is set.
        /// </summary>
        private bool sceneChanged = false;
        /// <summary>
        /// Buffer ids queued by ClearModels. OnPaint deletes them while the GL context is current
        /// and then empties the list.
        /// </summary>
        private List<int> unusedVBOs = new List<int>();

        #endregion
        ///当前视角旋转信息
        private List<CameraAnimation> cameraAnimations = new List<CameraAnimation>();
        /// <summary>
        /// SetCamera sets it so a running interpolation loop exits at its next step and the worker
        /// moves on to the newly queued animation. DoWork clears it before starting each animation.
        /// </summary>
        private bool interruptAnimation = false;
        /// <summary>
        /// Dequeues animations one at a time until the queue is empty. Each one is interpolated
        /// from the current camera to its target over AnimationLength milliseconds, and every frame
        /// is pushed to the UI thread.
        /// </summary>
        private void bgwCameraAnimator_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                while (true)
                {
                    CameraAnimation currentFrame;
                    // The queue is shared with SetCamera on the UI thread, so every read and write
                    // of it happens under this lock.
                    lock (cameraAnimations)
                    {
                        if (cameraAnimations.Count == 0)
                            break;
                        currentFrame = cameraAnimations[0];
                        cameraAnimations.RemoveAt(0);
                    }

                    //创建旋转中间量,使得坐标软件坐标显示与OpenGL 坐标对应
                    interruptAnimation = false;
                    Vector targetPos = currentFrame.NewPosition;
                    Vector targetUp = currentFrame.NewUp;
                    int lengthMs = currentFrame.AnimationLength;

                    // Snapshots the start camera. The targets are absolute, so every frame
                    // interpolates from these fixed values rather than from the last frame.
                    Vector center = CameraCenter;
                    Vector initialPos = CameraEye;
                    Vector initialUp = CameraUpDir;

                    Vector initialDelta = initialPos - center;
                    Vector targetDelta = targetPos - center;
                    Vector positionDelta = targetPos - initialPos;        //返回两个坐标的差
                    Vector upDelta = targetUp - initialUp;
                    Vector initialTargetDelta = targetDelta - initialDelta;
                    // Both difference directions are normalized so the dot product below measures
                    // only their angle. A zero difference is left as a zero vector.
                    if (upDelta.LengthSq > 0.0f)
                        upDelta.Normalize();
                    if (initialTargetDelta.LengthSq > 0.0f)
                        initialTargetDelta.Normalize();

                    // A dot product within 0.01 of 1 means the up vector changes in almost the
                    // same direction the eye moves. For example, upDelta (0,0,1) and
                    // initialTargetDelta (0,0,1) give 1. Such a move is split into two queued
                    // half-length animations through an intermediate position.
                    if (Math.Abs(upDelta * initialTargetDelta - 1.0f) < 0.01f)
                    {
                        //point perpendicular to target direction -> Stepped Animation
                        Vector intermediate = new Vector(), intermediateUp = new Vector();

                        intermediate.X = targetPos.X + initialPos.X / 2.0f;
                        intermediate.Y = targetPos.Y + initialPos.Y / 2.0f;
                        intermediate.Z = targetPos.Z + initialPos.Z / 2.0f;


                        if (Math.Abs(upDelta.X) < 0.01f) // to work around concept/up singualities
                            intermediateUp.X += 1;
                        else if (Math.Abs(upDelta.Y) == 0.01f)
                            intermediateUp.Y += 1;
                        else
                            intermediateUp.Z += 1;

                        CameraAnimation firstAnimation = new CameraAnimation();
                        firstAnimation.NewPosition = intermediate;
                        firstAnimation.NewUp = intermediateUp;
                        firstAnimation.AnimationLength = lengthMs / 2;

                        CameraAnimation secondAnimation = new CameraAnimation();
                        secondAnimation.NewPosition = targetPos;
                        secondAnimation.NewUp = targetUp;
                        secondAnimation.AnimationLength = lengthMs / 2;

                        // Both halves go to the end of the queue, so they run after any animations
                        // already waiting. Integer halving turns 601 ms into 300 + 300.
                        lock (cameraAnimations)
                        {
                            cameraAnimations.Add(firstAnimation);
                            cameraAnimations.Add(secondAnimation);
                        }
                    }
                    else
                    {
                        // When the eye would move less than 0.01, no frames are produced at all.
                        // The camera stays put and the up vector is not interpolated either.
                        float initialTargetDistance = (float)Math.Sqrt(positionDelta.LengthSq);
                        //zoom
                        if (Math.Abs(initialTargetDistance) >= 0.01f)
                        {
                            // Counts the axes along which the eye barely moves. A count of 2 means
                            // motion along a single axis, which selects the circular branch below.
                            int checker = 0;    //检查
                            if (Math.Abs(positionDelta.X) < 0.01f)
                                checker++;
                            if (Math.Abs(positionDelta.Y) < 0.01f)
                                checker++;
                            if (Math.Abs(positionDelta.Z) < 0.01f)
                                checker++;
                            Stopwatch w2 = System.Diagnostics.Stopwatch.StartNew();
                            float elapsedTime;
                            do
                            {
                                //update view
                                elapsedTime = w2.ElapsedMilliseconds;
                                if (interruptAnimation)
                                    break;

                                if (elapsedTime > lengthMs)
                                    elapsedTime = lengthMs;

                                // progress rises linearly from 0 to 1. smoothStepProgress =
                                // (cos(πt/L)+1)/2 falls from 1 to 0 with an eased start and end:
                                // with L = 600 and t = 150, cos(π/4) ≈ 0.707 gives 0.854, so the
                                // eye is 14.6% along after 25% of the time.
                                float progress = elapsedTime / lengthMs;
                                float smoothStepProgress = (float)((Math.Cos(elapsedTime * Math.PI / lengthMs) + 1) / 2);

                                Vector intermediatePos = new Vector(), intermediateUp = new Vector();
                                if (checker == 2)
                                {
                                    // circular animation

                                    if (Math.Abs(positionDelta.X) < 0.01f)
                                    {
                                        // In the circular branch, the coordinate on the nearly
                                        // unchanged axis follows cos(2πt/L) times its start value.
                                        // It swings to the opposite sign at t = L/2 and back at t
                                        // = L, while the other two coordinates move linearly.
                                        intermediatePos.X = (float)Math.Cos(elapsedTime * 2 * Math.PI / lengthMs) * initialPos.X;
                                        intermediatePos.Y = initialPos.Y * (1.0f - progress) + targetPos.Y * progress;
                                        intermediatePos.Z = initialPos.Z * (1.0f - progress) + targetPos.Z * progress;
                                    }
                                    else
                                    {
                                        intermediatePos.X = initialPos.X * (1.0f - progress) + targetPos.X * progress;
                                        intermediatePos.Y = (float)Math.Cos(elapsedTime * 2 * Math.PI / lengthMs) * initialPos.Y;
                                        intermediatePos.Z = initialPos.Z * (1.0f - progress) + targetPos.Z * progress;
                                    }
                                }
                                else
                                {
                                    // straight line animation

                                    if (Math.Abs(positionDelta.X) < 0.01f)
                                    {
                                        intermediatePos.X = initialPos.X;
                                    }
                                    else
                                    {
                                        // Weighting the start by smoothStepProgress and the target
                                        // by its complement starts the eye at initialPos and ends
                                        // it at targetPos. Axes with under 0.01 of change stay
                                        // fixed to avoid jitter.
                                        intermediatePos.X = initialPos.X * smoothStepProgress +
                                            targetPos.X * (1.0f - smoothStepProgress);
                                    }

                                    if (Math.Abs(positionDelta.Y) < 0.01f)
                                    {
                                        intermediatePos.Y = initialPos.Y;
                                    }
                                    else
                                    {
                                        intermediatePos.Y = initialPos.Y * smoothStepProgress +
                                            targetPos.Y * (1.0f - smoothStepProgress);
                                    }

                                    if (Math.Abs(positionDelta.Z) < 0.01f)
                                    {
                                        intermediatePos.Z = initialPos.Z;
                                    }
                                    else
                                    {
                                        intermediatePos.Z = initialPos.Z * smoothStepProgress +
                                            targetPos.Z * (1.0f - smoothStepProgress);
                                    }
                                }

                                // The up vector is interpolated linearly and not normalized here;
                                // gluLookAt only needs its direction.
                                intermediateUp.X = initialUp.X * (1.0f - progress) + targetUp.X * progress;
                                intermediateUp.Y = initialUp.Y * (1.0f - progress) + targetUp.Y * progress;
                                intermediateUp.Z = initialUp.Z * (1.0f - progress) + targetUp.Z * progress;
                                Vector dirVec3DViewer = intermediatePos - CameraCenter;
                                // Invoke runs synchronously on the UI thread, so the camera
                                // properties are written only there and Invalidate is legal. The
                                // worker waits for each frame, so no sleep is needed to pace the
                                // loop.
                                this.Invoke((MethodInvoker)delegate
                                {
                                    // Frames whose up vector is nearly parallel to the eye
                                    // direction are skipped, because the cross product near zero
                                    // would give LookAt a degenerate basis. The view is still
                                    // invalidated.
                                    if (CrossProduct(dirVec3DViewer, intermediateUp).Length > 0.01f)    //向量乘积
                                    {
                                        CameraEye = intermediatePos;
                                        CameraUpDir = intermediateUp;
                                    }
                                    sceneChanged = true;
                                    this.Invalidate();
                                });
                                // elapsedTime is clamped to lengthMs above, so the last frame
                                // lands exactly on the target before the loop ends.
                                if (elapsedTime >= lengthMs)
                                    break;

                            } while (true);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the worker logs it and finishes. IsBusy then drops, and the next
                // SetCamera starts a new run.
                CGlobalDataManager.Loginfo.WriteLoginfo("bgwCameraAnimator_DoWork error" + ex.ToString());
            }
        }

        //更新局部视图
        private void UpdateProjectionMatrix()
        {
            try
            {
                // fancy function to re-calculates the clipping planes based on the bounding box
                Rectangle clientRect = this.ClientRectangle;
                // Width over height; an 800×600 client gives 1.333.
                float aspect = (float)clientRect.Width / (float)clientRect.Height;
                

                // Fallback clipping planes, used when the bounding-box pass below finds no
                // distances.
                float znear = 0.1f, zfar = 5000.0f;
                #region inti
                ///将前后裁剪边缘取大于最大limit  当进来新图像，重新计算边缘
                if (BoundingBoxMin != null && BoundingBoxMax != null)
                {
                    // Despite the names, minDistance collects the largest corner depth and
                    // maxDistance the smallest. The starting sentinels let the check after the
                    // loop detect whether any corner was seen.
                    float minDistance = float.MinValue, maxDistance = float.MaxValue;

                    Vector[] coords = new Vector[8];
                    Vector minVec = new Vector(BoundingBoxMin);
                    Vector maxVec = new Vector(BoundingBoxMax);
                    for (int i = 0; i < 3; i++)
                    {
                        float diff = Math.Max(0.25f * (maxVec[i] - minVec[i]), 50);
                        diff = 0;
                        minVec[i] -= diff;
                        maxVec[i] += diff;
                    }
                    
                    // The eight box corners: bit 0 of the index selects max X, bit 1 max Y and bit
                    // 2 max Z.
                    coords[0] = new Vector(minVec[0], minVec[1], minVec[2]);
                    coords[1] = new Vector(maxVec[0], minVec[1], minVec[2]);
                    coords[2] = new Vector(minVec[0], maxVec[1], minVec[2]);
                    coords[3] = new Vector(maxVec[0], maxVec[1], minVec[2]);
                    coords[4] = new Vector(minVec[0], minVec[1], maxVec[2]);
                    coords[5] = new Vector(maxVec[0], minVec[1], maxVec[2]);
                    coords[6] = new Vector(minVec[0], maxVec[1], maxVec[2]);
                    coords[7] = new Vector(maxVec[0], maxVec[1], maxVec[2]);

                    // A unit vector from center to eye, used as the normal of a plane through each
                    // corner. The distance from the eye to that plane is the corner's depth along
                    // the view axis.
                    Vector viewDir = (CameraEye - CameraCenter).Normalized();
                    //projection 计算eye距离
                    for (int c = 0; c < 8; c++)
                    {
                        Vector projedEyePos;
                        float camToPointProj = pbase_Plane(CameraEye, viewDir, coords[c], out projedEyePos);
                        if (camToPointProj >= 0.0f)
                        {
                            if (minDistance < camToPointProj)
                                minDistance = camToPointProj;
                            if (maxDistance > camToPointProj)
                                maxDistance = camToPointProj;
                        }
                        else
                        {
                            if (minDistance < znear)
                                minDistance = znear;
                            if (maxDistance > znear)
                                maxDistance = znear;
                        }
                    }

                    // znear is half the nearest corner depth and zfar is twice the farthest.
                    // Example: the default ±25 box with the eye at (0,0,100) looking at the origin
                    // gives depths 75 and 125, so znear = 37.5 and zfar = 250.
                    if (minDistance != float.MinValue && maxDistance != float.MaxValue)
                    {
                        znear = maxDistance / 2;
                        zfar = minDistance * 2.0f;
                    }

                }
                #endregion
                GL.MatrixMode(MatrixMode.Projection);
                GL.LoadIdentity();
                #region 投影
                // Map mode always forces the orthographic projection, whatever UseOrthoProjection
                // was set to.
                if (GlobalManager.HM_GlobalData.bMap == true)
                {
                    useOrtho = true;
                }
                if (useOrtho)
                {
                    // The half-width is 2.8 times the largest absolute X or Y of the box, scaled
                    // by zoom, and the height follows the aspect ratio. Example: a ±25 box, zoom 1
                    // and aspect 2 give x ±70 and y ±35.
                    float minXY = Math.Max(Math.Abs(BoundingBoxMin.X), Math.Abs(BoundingBoxMin.Y));
                    float maxXY = Math.Max(Math.Abs(BoundingBoxMax.X), Math.Abs(BoundingBoxMax.Y));
                    float maxLen = Math.Max(minXY, maxXY);
                    float m = maxLen * 2.8f;
                    GL.Ortho(-m * zoom, m * zoom, -m / aspect * zoom, m / aspect * zoom, znear, zfar);
                }
                else
                {
                    float angleOfView = Math.Min(179, 40 * zoom);
                       angleOfView =40;
                    //这里貌似也会引起视图扭曲
                    Glu.Perspective(angleOfView, aspect, znear, zfar);
                }

                // Leaves the modelview matrix current, which SetCameraDirection and all later
                // drawing assume.
                GL.MatrixMode(MatrixMode.Modelview);
                #endregion
                // Forces the next mouse move to only re-anchor, so a drag in progress does not
                // jump after the projection changes.
                isFirstMove = true; //  this is need in order to compare the first movement correctly
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("UpdateProjectionMatrix error" + ex.ToString());
                MessageBox.Show("UpdateProjectionMatrix error" + ex.ToString());
            }
        }
        //画实体模型
        private void PaintModelShape()
        {
            // OnPaint calls this once per frame, or twice in SolidWireframe mode, after choosing
            // the polygon mode and colour. Shapes without GlobalPoints3D are skipped.
            try
            {
                if (DisplayMode == PolygonDisplayMode.NoDisplay)
                    return;
                GL.LineWidth(1f);
                if(m_shapeList==null)
                {
                    return;
                }
                foreach (LorderiaShape3D shape in m_shapeList)
                {
                    if (shape.GlobalPoints3D != null)
                        shape.Draw();
                }
            }
            catch (Exception e)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("PaintModelShape error" + e.ToString());
                System.Windows.Forms.MessageBox.Show("PaintModelShape error" + e.ToString());
            }
        }
        //画投影
        private void PaintProjectionPoint()
        {
            try
            {
                if (ProjectLayerList == null||ProjectLayerList.Count==0)
                {
                    return;
                }
                //画轮廓
                if (GlobalManager.HM_GlobalData._SystemParam.MarkPointEnable)
                {
                    GL.PointSize(2f);
                    GL.Begin(BeginMode.Points);
                    for (int i = 0; i < ProjectLayerList.Count; i++)
                    {
                        
                        if (ProjectLayerList[i] != null)
                        {
                            // Uses the byte overload, so 0–255 colour components map directly to
                            // GL intensities.
                            GL.Color4(ProjectPointColorList[i].R, ProjectPointColorList[i].G, ProjectPointColorList[i].B, ProjectPointColorList[i].A);
                            foreach(ShapeDataOf3D shapeSlice3D in ProjectLayerList[i].ShapeList)
                            {
                                ShapeDataOf3D shapeSlice = shapeSlice3D;
                                if (shapeSlice == null || shapeSlice.PolylineList == null)
                                    continue;
                                foreach (Polyline3D polyline in shapeSlice.PolylineList)
                                {
                                    Polyline3D polyLine = polyline;
                                    foreach (PointF3D pt in polyLine.Vertices)
                                    {
                                        PointF3D regionPoint = pt;
                                        GL.Vertex3(regionPoint.X, regionPoint.Y, regionPoint.Z);
                                    }
                                }
                            }
                        }
                    }
                    GL.End();
                }
                else
                {
                    GL.LineWidth(2f);
                    for (int i = 0; i < ProjectLayerList.Count; i++)
                    {
                        if (ProjectLayerList[i] != null)
                        {
                            GL.Color4(ProjectPointColorList[i].R, ProjectPointColorList[i].G, ProjectPointColorList[i].B, ProjectPointColorList[i].A);
                            foreach( ShapeDataOf3D shapeSlice3D in ProjectLayerList[i].ShapeList)
                            {
                                ShapeDataOf3D shapeSlice = shapeSlice3D;
                                if (shapeSlice == null || shapeSlice.PolylineList == null)
                                    continue;
                                foreach (Polyline3D polyline in shapeSlice.PolylineList)
                                {
                                    Polyline3D polyLine = polyline;
                                    GL.Begin(BeginMode.LineLoop);
                                    foreach (PointF3D pt in polyLine.Vertices)
                                    {
                                        PointF3D regionPoint = pt;
                                        // Outline vertices are lifted 0.3 units in Z, drawing the
                                        // loops just above their slice plane.
                                        GL.Vertex3(regionPoint.X, regionPoint.Y, regionPoint.Z + 0.3);
                                    }

                                    GL.End();
                                }
                            }
                        }
                    }
                }
                
            }
            catch (Exception e)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("PaintProjectionPoint error" + e.ToString());
                System.Windows.Forms.MessageBox.Show("PaintProjectionPoint error" + e.ToString());
            }
        }

        /// <summary>
        /// 逐次输出轮廓
        /// </summary>
        private void PaintPrintPoint()
        {
            // Which layers are drawn depends on the sliceProperty flags. With curSliceNum 3:
            // slicePrev and curSlice draw only layer 3; slicePrev alone draws layers 0–3; without
            // slicePrev, all layers are drawn. Lighting is already off when OnPaint calls this, so
            // the Color4 values show as given.
            foreach (LorderiaShape3D shape in m_shapeList)
            {
                if (shape.SliceLayers == null || shape.SliceLayers.Count == 0)
                    continue;
                for (int i = 0; i < shape.SliceLayers.Count; i++)
                {
                    if (shape.sliceProperty.slicePrev)  //是否显示上一点数据
                    {
                        if (shape.sliceProperty.curSlice)   //是否显示当前层数据
                        {
                            if (i != shape.sliceProperty.curSliceNum)
                                continue;
                            else
                            {
                                foreach (Polyline3D polyline in shape.SliceLayers[i].PolylineList)
                                {
                                    Polyline3D polyLine = polyline;
                                    //LineWidth设置线宽
                                    GL.LineWidth(4f);
                                    //Color4设置切片颜色
                                    GL.Color4(shape.sliceProperty.sliceColor.R / 256f, shape.sliceProperty.sliceColor.G / 256f, shape.sliceProperty.sliceColor.B / 256f, 1f);
                                    GL.Begin(BeginMode.LineLoop);
                                    foreach (PointF3D pt in polyLine.Vertices)
                                    {
                                        PointF3D regionPoint = pt;
                                        GL.Vertex3(regionPoint.X, regionPoint.Y, regionPoint.Z);
                                    }
                                    GL.End();
                                }
                                // Only one index can match curSliceNum, so the scan of this
                                // shape's layers stops after drawing it.
                                break;
                            }
                        }
                        else
                        {
                            // Layers above the current one are never drawn in this mode, so the
                            // loop can stop at the first index past curSliceNum.
                            if (i > shape.sliceProperty.curSliceNum)
                                break;
                            else
                            {
                                foreach (Polyline3D polyline in shape.SliceLayers[i].PolylineList)
                                {
                                    Polyline3D polyLine = polyline;
                                    GL.LineWidth(4f);
                                    GL.Color4(shape.sliceProperty.sliceColor.R / 256f, shape.sliceProperty.sliceColor.G / 256f, shape.sliceProperty.sliceColor.B / 256f, 1f);
                                    GL.Begin(BeginMode.LineLoop);
                                    foreach (PointF3D pt in polyLine.Vertices)
                                    {
                                        PointF3D regionPoint = pt;
                                        GL.Vertex3(regionPoint.X, regionPoint.Y, regionPoint.Z);
                                    }
                                    GL.End();
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (Polyline3D polyline in shape.SliceLayers[i].PolylineList)
                        {
                            GL.LineWidth(4f);
                            GL.Color4(shape.sliceProperty.sliceColor.R / 256f, shape.sliceProperty.sliceColor.G / 256f, shape.sliceProperty.sliceColor.B / 256f, 1f);
                            GL.Begin(BeginMode.LineLoop);
                            foreach (PointF3D pt in polyline.Vertices)
                            {
                                PointF3D regionPoint = pt;
                                GL.Vertex3(regionPoint.X, regionPoint.Y, regionPoint.Z);
                            }
                            GL.End();
                        }

                    }
                }
            }
        }

        /// <summary>
        /// The isLoaded guard skips paints that arrive before OnLoad has created the GL state. Any
        /// exception is logged and shown rather than rethrown.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only here we can begin using OpenGL functions/ calls, this is why we included the variable "isLoaded", so we can flag if its finished loading
            if (!isLoaded) return;
            try
            {

                base.OnPaint(e);

                #region Setup //与 OpenTK API 有关不用理解
                StartOGL();
                // Buffers queued by ClearModels are deleted here because GL deletion needs the
                // context current, which it is during paint.
                if (unusedVBOs.Count > 0)//对剩余的节点进行释放
                {
                    foreach (int i in unusedVBOs)
                    {
                        int iVboTemp = i;
                        GL.DeleteBuffers(1, ref iVboTemp);
                    }
                    unusedVBOs.Clear();
                }
                //为初视图设置 视口 以及显示模式
                if (sceneChanged)
                {
                    sceneChanged = false;
                    UpdateProjectionMatrix();
                }
                // LookAt multiplies onto the modelview matrix that StartOGL pushed. EndOGL pops it
                // again, so the camera transform does not accumulate from frame to frame.
                SetCameraDirection();
                GL.ShadeModel((OpenTK.Graphics.OpenGL.ShadingModel)Shading);
                // Culling is off so both faces of every polygon are drawn, which the two-sided
                // lighting set in InitLight relies on.
                GL.Disable(EnableCap.CullFace);
                GL.Enable(EnableCap.Lighting);
                #endregion
                GL.PushMatrix();
                // 绘制模型
                switch (DisplayMode)
                {
                    case PolygonDisplayMode.Solid:
                        GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
                        break;
                    case PolygonDisplayMode.Wireframe:
                        GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
                        break;
                    case PolygonDisplayMode.Point:
                        GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Point);
                        break;
                    case PolygonDisplayMode.SolidWireframe:
                        // SolidWireframe draws the model twice. It first draws black lines without
                        // lighting, then lit filled polygons pushed back by PolygonOffset(1,1), so
                        // the lines pass the Lequal depth test in front of the fill.
                        GL.Disable(EnableCap.Lighting);
                        GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
                        GL.Color3(System.Drawing.Color.Black);
                        PaintModelShape();

                        GL.Enable(EnableCap.Lighting);
                        GL.Enable(EnableCap.PolygonOffsetFill);
                        GL.PolygonOffset(1.0f, 1.0f);
                        GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
                        PaintModelShape();
                        GL.Disable(EnableCap.PolygonOffsetFill);
                        GL.PolygonOffset(0, 0);
                        break;
                }
                // All other modes draw the model once. Wireframe and Point are drawn unlit in red;
                // NoDisplay returns early inside PaintModelShape.
                if (DisplayMode != PolygonDisplayMode.SolidWireframe)
                {
                    if (DisplayMode != PolygonDisplayMode.Solid)
                    {
                        GL.Disable(EnableCap.Lighting);
                        GL.Color3(System.Drawing.Color.Red);
                    }

                    PaintModelShape();
                }
                // Restores fill mode, line width and lighting after the non-Solid modes, so the
                // grid, axes and outlines start from a known state.
                if (DisplayMode != PolygonDisplayMode.Solid)
                {
                    GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
                    GL.LineWidth(1.0f);
                    GL.Enable(EnableCap.Lighting);
                }
                GL.PopMatrix();

                #region Flags
                GL.Disable(EnableCap.CullFace);
                GL.Disable(EnableCap.Lighting);
                GL.ShadeModel(ShadingModel.Smooth);

                #endregion

                #region Draw_checkboard
                if (ShowCheckerboard)
                {
                    // The grid is blended with depth writes off, so it does not write depth values
                    // that would reject the axes and outlines drawn after it.
                    GL.Enable(EnableCap.Blend);
                    GL.DepthMask(false);
                    GL.BlendFunc(OpenTK.Graphics.OpenGL.BlendingFactorSrc.SrcAlpha, OpenTK.Graphics.OpenGL.BlendingFactorDest.OneMinusSrcAlpha);
                    DrawCheckerboard();
                    GL.Disable(EnableCap.Blend);
                    GL.DepthMask(true);
                }
                #endregion

                #region Draw_XYZ_axes
                DrawAxes();
                #endregion

                #region Draw_Projection_Shape
                PaintProjectionPoint();
                #endregion
                #region 逐层输出轮廓
                PaintPrintPoint();
                #endregion
                EndOGL();
                // WinForms routes mouse-wheel messages to the focused control, so taking focus
                // each frame keeps OnMouseWheel working here.
                base.Focus();
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("OnPaint 3D" + ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Draw the checkerboard.
        /// </summary>
        /// 画坐标
        private void DrawCheckerboard()
        {
            try
            {
                // Half the configured area, truncated to a whole number, bounds the grid. The
                // lines run outward from 0 in steps of m_Horizontal3D. When the next step would
                // pass the edge, an extra line is drawn at the edge. Example: area 210 and step 10
                // give lines at 0…100 plus one at 105. The step must be positive for the loops to
                // end.
                float boardSize = (int)(GlobalManager.HM_GlobalData._SystemParam.m_3DArea / 2);

                int step = GlobalManager.HM_GlobalData._SystemParam.m_Horizontal3D;
                GL.LineWidth(1.0f);
                for (int i = 0; i <= boardSize; i = i + step)
                {
                    GL.Begin(BeginMode.Lines);
                    GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);
                    GL.Vertex3(i, -boardSize, 0.0f);
                    GL.Vertex3(i, boardSize, 0.0f);
                    GL.End();
                    if (i + step > boardSize)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);
                        GL.Vertex3(boardSize, -boardSize, 0.0f);
                        GL.Vertex3(boardSize, boardSize, 0.0f);
                        GL.End();
                    }
                }

                // Mirrors the loop above on the negative side; the line at 0 is drawn by both
                // loops.
                for (int i = 0; i >= -boardSize; i = i - step)
                {
                    GL.Begin(BeginMode.Lines);
                    GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);
                    GL.Vertex3(i, -boardSize, 0.0f);
                    GL.Vertex3(i, boardSize, 0.0f);
                    GL.End();
                    if (i - step < -boardSize)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);
                        GL.Vertex3(-boardSize, -boardSize, 0.0f);
                        GL.Vertex3(-boardSize, boardSize, 0.0f);
                        GL.End();
                    }
                }
                //--------------------------------
                GL.LineWidth(1.0f);
                // Repeats both passes with X and Y swapped to draw the lines parallel to the X
                // axis.
                for (int i = 0; i <= boardSize; i = i + step)
                {
                    GL.Begin(BeginMode.Lines);
                    GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);
                    GL.Vertex3(-boardSize, i, 0.0f);
                    GL.Vertex3(boardSize, i, 0.0f);
                    GL.End();
                    if (i + step > boardSize)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);
                        GL.Vertex3(-boardSize, boardSize, 0.0f);
                        GL.Vertex3(boardSize, boardSize, 0.0f);
                        GL.End();
                    }
                }

                for (int i = 0; i >= -boardSize; i = i - step)
                {
                    GL.Begin(BeginMode.Lines);
                    GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);
                    GL.Vertex3(-boardSize, i, 0.0f);
                    GL.Vertex3(boardSize, i, 0.0f);
                    GL.End();
                    if (i - step < -boardSize)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color4(0.0f, 0.0f, 0.0f, 1.0f);
                        GL.Vertex3(-boardSize, -boardSize, 0.0f);
                        GL.Vertex3(boardSize, -boardSize, 0.0f);
                        GL.End();
                    }
                }
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("DrawCheckerboard 3D error" + ex.ToString());
                MessageBox.Show("DrawCheckerboard error" + ex.ToString());
            }
        }
        //视角设置
        private void SetCameraDirection()
        {
            // Multiplies the view transform onto whatever modelview matrix is current, so it must
            // run after StartOGL's push and before any model drawing.
            Glu.LookAt(CameraEye.X, CameraEye.Y, CameraEye.Z,
                         CameraCenter.X, CameraCenter.Y, CameraCenter.Z,
                       CameraUpDir.X, CameraUpDir.Y, CameraUpDir.Z);
        }

        /// <summary>
        /// Drawes the background with a gradient from white to GradientColor.
        /// </summary>
        //设置背景
        private void DrawBackground()
        {
            try
            {
                // The four vertices are the client corners (0,0), (W,0), (W,H) and (0,H).
                float upperEdge = 0.0f;
                float bottomEdge = 0.0f;
                float upperRightEdge = this.ClientRectangle.Width;
                float bottomRightEdge = 0.0f;

                float bottomLeftEdge = this.ClientRectangle.Width;
                float upperLeftEdge = this.ClientRectangle.Height;
                float lowerRightEdge = 0.0f;
                float lowerLeftEdge = this.ClientRectangle.Height;

                // With depth testing disabled, GL also skips depth writes, so the full-screen quad
                // leaves the cleared depth buffer intact for the scene.
                GL.Disable(EnableCap.DepthTest);
                GL.Disable(EnableCap.Lighting);
                // make the background
                GL.MatrixMode(MatrixMode.Projection);
                GL.PushMatrix();
                GL.LoadIdentity();

                // The scale by -1 and the translate by -H map window y to H - y. The first two
                // vertices, coloured white, therefore land at the top and the GradientColor pair
                // at the bottom.
                Glu.Ortho2D(0.0f, this.ClientRectangle.Width, 0.0f, this.ClientRectangle.Height);
                GL.Scale(1, -1, 1);
                GL.Translate(0, -this.ClientRectangle.Height, 0);
                GL.MatrixMode(MatrixMode.Modelview);
                GL.PushMatrix();
                GL.LoadIdentity();
                GL.Begin(BeginMode.Quads);
                GL.Color3(Color.White);
                GL.Vertex2(upperEdge, bottomEdge);
                GL.Vertex2(upperRightEdge, bottomRightEdge);
                GL.Color3(GradientColor);
                GL.Vertex2(bottomLeftEdge, upperLeftEdge);
                GL.Vertex2(lowerRightEdge, lowerLeftEdge);
                GL.End();
                // Both matrix stacks are popped back, so the camera setup that follows is
                // untouched by the 2D projection.
                GL.MatrixMode(MatrixMode.Projection);
                GL.PopMatrix();
                GL.MatrixMode(MatrixMode.Modelview);
                GL.PopMatrix();
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("DrawBackground error" + ex.ToString());
                MessageBox.Show("DrawBackground error" + ex.ToString());
            }
        }

        /// <summary>
        /// Draws general things needed to start the OpenGL drawing, like anti-aliasing, the shading model and so one.
        /// </summary>
        private void StartOGL()
        {
            try
            {
                // Clears colour and depth, paints the background, then pushes a modelview matrix
                // that EndOGL pops after the frame.
                GL.ShadeModel(ShadingModel.Smooth);
                GL.ClearColor(new OpenTK.Graphics.Color4(1.0f, 1.0f, 1.0f, 1.0f));

                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
                DrawBackground();
                GL.MatrixMode(MatrixMode.Modelview);
                GL.PushMatrix();
                GL.Enable(EnableCap.DepthTest);
                // With ColorMaterial off, lit surfaces take their colours from the materials set
                // in InitLight rather than from the current GL.Color.
                GL.Disable(EnableCap.ColorMaterial);
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("StartOGL error" + ex.ToString());
                MessageBox.Show("StartOGL error" + ex.ToString());
            }
        }

        private void EndOGL()
        {
            try
            {
                // Pops the matrix StartOGL pushed and presents the back buffer. Errors are only
                // logged.
                GL.PopMatrix();
                this.SwapBuffers();
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("EndOGL error" + ex.ToString());
            }
        }
        //程序视图初始化需要调用的方法
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // Sets the first camera (eye at (26,-140,1) looking at the origin with Z up),
                // turns VSync off and sets up depth testing with Lequal, point smoothing, culling
                // and the viewport. The camera is then placed for either map mode or the normal
                // view.
                base.OnLoad(e);
                CameraCenter = new Vector();
                CameraEye =  new Vector(26.0f, -140.0f, 1.0f);
                CameraUpDir =  new Vector(0.0f, 0.0f, 1.0f);
                GradientColor = Color.FromArgb(215, 215, 215);   //浅灰色
                //关闭垂直同步
                this.VSync = false;
                ShowCheckerboard = true;
                //法向量插值
                Shading = OpenTK.Graphics.OpenGL.ShadingModel.Smooth;
                //深度测试
                GL.Enable(EnableCap.DepthTest);
                GL.DepthFunc(DepthFunction.Lequal);
                GL.Enable(EnableCap.PointSmooth);
                GL.Enable(EnableCap.CullFace);
                GL.ShadeModel(ShadingModel.Smooth);
                //视口大小
                GL.Viewport(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                // The projection is built before the camera is placed and again afterwards.
                // SetCamera only queues an animation, so the later frames that animation marks
                // with sceneChanged rebuild it once more.
                UpdateProjectionMatrix();
                isFirstMove = true;
                if(GlobalManager.HM_GlobalData.bMap==true)
                {
                    ViewInitinal();
                    // Looks straight down the Z axis with Y up over the default 600 ms. Starting
                    // from ViewInitinal's eye at distance ≈173.2, the target eye is (0,0,173.2).
                    SetCamera(new Vector(0.0f, 0.0f, 1.0f ), new Vector(0.0f, 1.0f, 0.0f), -1);
                }
                else
                {
                    ResetCamera();
                }
                UpdateProjectionMatrix();
                InitLight();
                // Enables OnPaint and OnSizeChanged only now that GL state, camera and lights
                // exist.
                isLoaded = true;
                if (update)
                {
                    fatherControl.getProjectDataFromModel();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("加载出错");
            }
        }

        /// <summary>
        /// Resets the camera to the location calculated from the bounding boxes of all objects.
        /// </summary>
        public void ResetCamera()
        {
            // The center becomes the box midpoint and the eye starts at four times BoundingBoxMax.
            // SetCamera then keeps that distance and turns to the (1,-1,1) direction over 1 ms.
            // For the default ±25 box: center origin, eye (100,100,100), distance ≈173.2, and
            // target eye (100,-100,100). The up vector (-1,1,2) has a zero dot product with
            // (1,-1,1).
            Vector minCenterDiff = BoundingBoxMax - BoundingBoxMin;
            minCenterDiff *= 0.5f;

            Vector centerDiff = BoundingBoxMax * 4;
            CameraCenter = BoundingBoxMin + minCenterDiff;
            CameraEye = centerDiff;

            CameraUpDir = new Vector(0.0f, 0.0f, 1.0f);

            SetCamera(new Vector(1.0f, -1.0f, 1.0f), new Vector(-1.0f, 1.0f, 2.0f), 1);
            zoom = 1.0f;
            sceneChanged = true;
            this.Invalidate();
        }

        /// <summary>
        /// Sets up the camera to display the whole object.
        /// </summary>
        /// <param name="viewDirection">The viewing direction from the camera looking at the center of the scene or object.</param>
        /// <param name="newUp">The new up-vector.</param>
        /// <param name="animationLength">The duration of the animation in milliseconds, -1 if a default value (600ms) should be used</param>
        /// 重设回初始视角
        public void SetCamera(Vector viewDirection, Vector newUp, int animationLength)
        {
            // Keeps the current eye-to-center distance and places the new eye along the normalized
            // viewDirection at that distance from the center.
            viewDirection.Normalize();

            Vector center = CameraCenter;
            Vector gluEye = CameraEye;
            float distFromCenter = ~(gluEye - center);

            Vector newPos = center + distFromCenter * viewDirection;

            CameraAnimation camAnimation = new CameraAnimation();
            camAnimation.NewPosition = newPos;
            camAnimation.NewUp = newUp;
            if (animationLength < 0)
                animationLength = 600;
            camAnimation.AnimationLength = animationLength;

            // Set before queuing, so a running animation stops at its next frame and the worker
            // picks up this request next.
            interruptAnimation = true;
            lock (cameraAnimations)
            {
                cameraAnimations.Add(camAnimation);
            }

            if (!bgwCameraAnimator.IsBusy)
            {
                bgwCameraAnimator.RunWorkerAsync();
            }
        }

        
        /// <summary>
        /// Places the camera directly without animation, setting neither sceneChanged nor
        /// Invalidate. OnLoad calls it before the map-mode SetCamera, so that animation starts from
        /// this eye.
        /// </summary>
        public  void ViewInitinal()
        { 
            
            CameraCenter = new Vector();
            CameraEye = new Vector(100.0f, -100.0f, 100.0f);
            CameraUpDir =  new Vector(0.0f, 1.0f, 0.0f);
        }
        private void InitLight()
        {
            try
            {
                GL.Material(MaterialFace.Front, MaterialParameter.Ambient, front_mat_ambient);
                GL.Material(MaterialFace.Front, MaterialParameter.Shininess, front_mat_shininess);
                GL.Material(MaterialFace.Front, MaterialParameter.Specular, front_mat_specular);
                GL.Material(MaterialFace.Front, MaterialParameter.Diffuse, front_mat_diffuse);
                GL.Material(MaterialFace.Back, MaterialParameter.Ambient, front_mat_ambient_back);
                GL.Material(MaterialFace.Back, MaterialParameter.Shininess, front_mat_shininess_back);
                GL.Material(MaterialFace.Back, MaterialParameter.Specular, front_mat_specular_back);
                GL.Material(MaterialFace.Back, MaterialParameter.Diffuse, front_mat_diffuse_back);
                // Two-sided lighting lets back faces use the _back materials. Light0 gets no
                // position, so it keeps the OpenGL default directional light along +Z in eye
                // space, shining from the viewer.
                GL.LightModel(LightModelParameter.LightModelTwoSide, 1);
                GL.Light(LightName.Light0, LightParameter.Diffuse, diffuse); //漫反射
                // Enable lighting
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("EndOGL error" + ex.ToString());
            }
        }

        /// <summary>
        /// Removes all VBOs etc. from the controls to allow re-loading new models without keeping too much in memory. 
        /// </summary>
        //清除模型
        public void ClearModels()
        {
            // STL shapes hand back their buffer ids, which are queued for deletion on the next
            // paint, and have IsPrepared cleared. The shapes themselves stay in the list;
            // Invalidate forces that paint.
            if(m_shapeList==null)
            {
                return;
            }
            foreach (LorderiaShape3D item in m_shapeList)
            {
                if (item.ShapeType3D == LorderiaShapeType3D.StlFlie3D)
                {
                    unusedVBOs.AddRange(((LorderiaStlFile)item).CleanUp());
                    ((LorderiaStlFile)item).IsPrepared = false;
                }
            }
            this.Invalidate();
        }
        //绘制坐标
        private void DrawAxes()
        {
            // The axes extend 10 units beyond the grid's half-size. Each axis is one line plus two
            // arrowhead strokes that end 2 units short of its tip, offset ±1.5. Example: area 200
            // gives half-size 100, axes to ±110, and arrowheads from 108. X is red, Y green and Z
            // blue.
            float boardSize = (int)(GlobalManager.HM_GlobalData._SystemParam.m_3DArea / 2);
            int step = GlobalManager.HM_GlobalData._SystemParam.m_Horizontal3D;
            boardSize += 10;
            GL.LineWidth(2.0f);
            GL.Begin(BeginMode.Lines);
            GL.Color4(1.0f, 0.0f, 0.0f, 1.0f);
            GL.Vertex3(-boardSize, 0, 0.0);
            GL.Vertex3(boardSize, 0, 0.0);
            GL.Vertex3(boardSize - 2, 1.5, 0);
            GL.Vertex3(boardSize, 0, 0.0);
            GL.Vertex3(boardSize - 2, -1.5, 0);
            GL.Vertex3(boardSize, 0, 0.0);
            GL.End();

            GL.Begin(BeginMode.Lines);
            GL.Color4(0.0f, 1.0f, 0.0f, 1.0f);
            GL.Vertex3(0, -boardSize, 0.0);
            GL.Vertex3(0, boardSize, 0.0);
            GL.Vertex3(-1.5, boardSize - 2, 0);
            GL.Vertex3(0, boardSize, 0.0);
            GL.Vertex3(1.5, boardSize - 2, 0);
            GL.Vertex3(0, boardSize, 0.0);
            GL.End();

            GL.Begin(BeginMode.Lines);
            GL.Color4(0.0f, 0.0f, 1.0f, 1.0f);
            GL.Vertex3(0.0, 0.0, -boardSize);
            GL.Vertex3(0.0, 0.0, boardSize);
            GL.Vertex3(-1.5, 0, boardSize - 2);
            GL.Vertex3(0.0, 0.0, boardSize);
            GL.Vertex3(1.5, 0, boardSize - 2);
            GL.Vertex3(0.0, 0.0, boardSize);  
            GL.End();
            DrawZAxes();
            GL.LineWidth(1.5f);   //解决遮挡线条问题

            //titlemesh
            NumberAxes numberAxes = new NumberAxes();
            numberAxes.Draw();
        }
        /// <summary>
        /// 绘制Z轴
        /// </summary>
        private void DrawZAxes()
        {
            try
            {
                // Tick marks for the Z axis, 1 unit wide in X, use the same spacing and edge rule
                // as the grid lines, so ticks match the grid squares.
                float boardSize = (int)(GlobalManager.HM_GlobalData._SystemParam.m_3DArea / 2);
                int step = GlobalManager.HM_GlobalData._SystemParam.m_Horizontal3D;
                GL.LineWidth(2.0f);
                for (int i = 0; i <= boardSize; i = i + step)
                {
                    GL.Begin(BeginMode.Lines);
                    GL.Color4(0.0f, 0.0f, 1.0f, 1.0f);
                    GL.Vertex3(-0.5, 0.0, i);
                    GL.Vertex3(0.5, 0.0, i);
                    GL.End();
                    if (i + step > boardSize)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color4(0.0f, 0.0f, 1.0f, 1.0f);
                        GL.Vertex3(-0.5, 0.0, boardSize);
                        GL.Vertex3(0.5, 0.0, boardSize);
                        GL.End();
                    }
                }

                for (int i = 0; i >= -boardSize; i = i - step)
                {
                    GL.Begin(BeginMode.Lines);
                    GL.Color4(0.0f, 0.0f, 1.0f, 1.0f);
                    GL.Vertex3(-0.5, 0.0, i);
                    GL.Vertex3(0.5, 0.0, i);
                    GL.End();
                    if (i - step < -boardSize)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color4(0.0f, 0.0f, 1.0f, 1.0f);
                        GL.Vertex3(-0.5, 0.0, -boardSize);
                        GL.Vertex3(0.5, 0.0, -boardSize);
                        GL.End();
                    }
                }
            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("DrawZAxes error:" + ex.ToString());
            }
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
                // In map mode, a right click unprojects the cursor and stores its X and Y as the
                // first map point. Otherwise the mode comes from Control.MouseButtons, meaning all
                // buttons held now, not only the one just pressed.
                if (GlobalManager.HM_GlobalData.bMap == true && e.Button == MouseButtons.Right)
                {
                    PointF point;
                    point = new PointF();
                    getPos(e.X, e.Y, out point);
                    GlobalManager.HM_GlobalData.MapPoos_3D[0] = new PointF(point.X, point.Y);
                }
                else
                {
                    if (Control.MouseButtons == (MouseButtons.Left | MouseButtons.Right) ||
                                        Control.MouseButtons == (MouseButtons.Middle))
                    {
                        mouseMode = CurrentMouseMode.Zooming;
                    }
                    else if (Control.MouseButtons == MouseButtons.Left)
                    {
                        mouseMode = CurrentMouseMode.Rotating;
                    }
                    else if (Control.MouseButtons == MouseButtons.Right)
                    {
                        mouseMode = CurrentMouseMode.Panning;
                    }
                    else
                    {
                        mouseMode = CurrentMouseMode.Standard;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("OnMouseDown error" + ex.ToString());
            }
        }
        //获取鼠标的位置  逆投影的方法是unProject();
        private void getPos(int x, int y, out PointF pt)
        {
            // Window y grows downward but GL rows grow upward, so view[3] - y flips the row.
            // Unprojecting at window depth 0 takes the point on the near plane under the cursor,
            // using the matrices GL currently holds.
            double[]
            model = new double[16],
            proj = new double[16];
            int[]
                view = new int[4];
            float
                depth = 0.0f;
            double[]
                objx = new double[1], objy = new double[1], objz = new double[1];
            GL.PushMatrix();
            GL.GetDouble(GetPName.ProjectionMatrix, proj);
            GL.GetDouble(GetPName.ModelviewMatrix, model);
            GL.GetInteger(GetPName.Viewport, view);
            GL.ReadBuffer(ReadBufferMode.Back);
            GL.ReadPixels<float>(x, view[3] - y, 1, 1, PixelFormat.DepthComponent, PixelType.Float, ref depth);
            GL.PopMatrix();
            Glu.UnProject((double)x, view[3] - y, 0.0, model, proj, view, objx, objy, objz);
            pt = new PointF();
            pt.X = (float)objx[0];
            pt.Y = (float)objy[0];
        }

        //释放鼠标事件
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                base.OnMouseUp(e);
                this.Cursor = Cursors.Default;

                mouseMode = CurrentMouseMode.Standard;
                // A right-button release in map mode ends that mode: bMap is cleared, bMapFinished
                // is set, the orthographic projection is dropped and the map delegate is notified.
                if (GlobalManager.HM_GlobalData.bMap == true && e.Button == MouseButtons.Right)
                {
                    GlobalManager.HM_GlobalData.bMap = false;
                    GlobalManager.HM_GlobalData.bMapFinished = true;
                    useOrtho = false;
                    m_Map_delegate();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("OnMouseUp error" + ex.ToString());
            }
        }
        //使用滑轮进行缩小投放
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One forward wheel notch (Delta 120) gives Zoom(-4.08). The zoom factor becomes 0.898
            // of its value, and the eye moves 8.16% of its distance toward the center.
            Zoom((float)(-e.Delta) * 0.034f);
            this.Invalidate(false);
        }
        //鼠标移动事件
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            float sensitivity = 1.0f; 
            // The first move after a press or a projection change only records the cursor. This
            // keeps the camera from jumping by the distance the cursor travelled while no drag was
            // active.
            if (mouseMode == CurrentMouseMode.Standard ||
                isFirstMove)
            {
                fXPrev = e.X;
                fYPrev = e.Y;
                isFirstMove = false;
            }
            else
            {
                switch (mouseMode)
                {
                    case CurrentMouseMode.Panning:
                        #region CurrentMouseMode.Panning:
                        {
                            this.Cursor = Cursors.SizeAll;
                            // Horizontal drag moves the camera sideways and vertical drag moves it
                            // along up, with X negated so the scene follows the cursor. Zoom uses
                            // a quarter of the vertical delta.
                            fXPrev = (e.X - fXPrev) * sensitivity;
                            fYPrev = (e.Y - fYPrev) * sensitivity;
                            Pane(-fXPrev, fYPrev);
                            break;
                        }
                    #endregion
                    case CurrentMouseMode.Zooming:
                        #region CurrentMouseMode.Zooming:
                        {
                            this.Cursor = Cursors.SizeAll;
                            fYPrev = (e.Y - fYPrev) / 4 * sensitivity;
                            Zoom(fYPrev);
                            break;
                        }
                    #endregion
                    case CurrentMouseMode.Rotating:
                        #region CurrentMouseMode.Rotating:
                        {
                            this.Cursor = Cursors.SizeAll;
                            fXPrev = (e.X - fXPrev) * sensitivity;
                            fYPrev = (e.Y - fYPrev) * sensitivity;
                            // A vertical drag tilts around the side axis and a horizontal drag
                            // turns around the up axis, one degree per pixel. Roll stays 0 from
                            // the mouse.
                            float newXAngle = fYPrev;
                            float newYAngle = -fXPrev;
                            float newZAngle = 0.0f;

                            Rotate(newXAngle, newYAngle, newZAngle);
                            break;
                        }
                    #endregion
                    default:
                        #region default
                        {
                            //  in this mode isFirst is yet true, to ignore the first movement, so the camera is not moved suddenly
                            isFirstMove = true;
                            break;
                        }
                        #endregion
                }
                // Re-anchors to the current position, so the next move's delta is relative to this
                // event rather than to the press point.
                fXPrev = e.X;
                fYPrev = e.Y;

                this.Invalidate(false);
            }
        }

        //鼠标双击
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ResetCamera();
            this.Invalidate();
        }
        //窗口大小改变事件
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Skipped until OnLoad has created the GL state, because Viewport needs the context.
            // Errors here are silently ignored.
            if (isLoaded)
            {
                try
                {
                    //视口和opengl一致
                    GL.Viewport(0, 0, this.ClientRectangle.Width,
                                       this.ClientRectangle.Height);
                    UpdateProjectionMatrix();
                    invalidationTimer.Stop();
                    invalidationTimer.Start();
                }
                catch { }
            }
        }
        //变换
        private void Pane(float relativePosX, float relativePosY)
        {
            sceneChanged = true;
            Vector gluEye = CameraEye;
            Vector gluCenter = CameraCenter;
            Vector up = CameraUpDir;

            // side is perpendicular to both up and the view direction. Scaling by distance over
            // the smaller viewport side makes one pixel move a fixed fraction of the view.
            // Example: distance 173.2 and an 800×600 viewport give 0.289 units per pixel. Eye and
            // center move together, so the view direction is kept.
            Vector side = CrossProduct(up, gluEye - gluCenter);
            side.Normalize();
            up.Normalize();
            side *= relativePosX;
            up *= relativePosY;
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);
            float scale;
            if (viewport[2] > viewport[3])
                scale = ((gluEye - gluCenter) / (float)viewport[3]).Length;
            else
                scale = ((gluEye - gluCenter) / (float)viewport[2]).Length;
            side *= scale;
            up *= scale;
            Vector moveVec = side + up;
            CameraEye = gluEye + moveVec;
            CameraCenter = gluCenter + moveVec;
        }

        /// <summary>
        /// Zooms in/out of the scene.
        /// </summary>
        /// <param name="relativePos">The relative position of the mouse cursor. It is used to determine the zooming direction</param>
        public void Zoom(float relativePos)
        {
            // Negative relativePos moves the eye toward the center by relativePos/50 of its
            // current distance. A value of -50 or less would put the eye on or past the center.
            sceneChanged = true;
            zoom *= 1 + 0.025f * relativePos;
            Vector posViewerDir = CameraEye - CameraCenter;
            float changedistance = posViewerDir.Length/50;
            Vector imgPlaneDir = CameraEye - CameraCenter;
            imgPlaneDir.Normalize();
            CameraEye += imgPlaneDir * relativePos * changedistance;
        }

        /// <summary>
        /// Rotates the camera around the center of the scene.
        /// </summary>
        /// <param name="newXAngle">The x rotation.</param>
        /// <param name="newYAngle">The y rotation.</param>
        /// <param name="newZAngle">The z rotation.</param>
        /// angle 可以用来做自动旋转
        private void Rotate(float newXAngle, float newYAngle, float newZAngle)
        {
            sceneChanged = true;
            Vector gluEye = CameraEye;
            Vector center = CameraCenter;

            Vector position = center;
            Vector eyeVec = gluEye;
            //位置
            Vector upVector = CameraUpDir;
            Vector dirVector = upVector;
            //求dirVector，垂直正交向量；upVector 上向量；position
            //位置；eyeVec查看目标aim； 
            Vector viewVec = eyeVec - position;
            // Builds a camera frame. normalVec = up × view is the side axis, and wVec = normalVec
            // × up is the unit direction from center toward eye with its up component removed. If
            // view is parallel to up the cross product is zero and this frame is undefined.
            Vector normalVec = CrossProduct(dirVector, viewVec);
            normalVec.Normalize();
            dirVector.Normalize();

            Vector wVec = CrossProduct(normalVec, dirVector);

            // Roll swings the up vector toward the side axis; OnMouseMove always passes 0, so this
            // block is skipped for mouse input.
            if (Math.Abs(newZAngle) > float.Epsilon)
            {
                float sina = (float)Math.Sin(MW_D2R * newZAngle);
                float cosa = (float)Math.Cos(MW_D2R * newZAngle);
                Vector nVec1 = normalVec * sina;
                Vector dirvVec1 = dirVector * cosa;
                CameraUpDir = nVec1 + dirvVec1;
                CameraUpDir.Normalize();
            }

            // Tilt moves the eye on a circle of radius r in the plane of wVec and up: eye = center
            // + r(cos a·w + sin a·up). The new up is ws1 × side, which stays perpendicular to the
            // new view.
            if (Math.Abs(newXAngle) > float.Epsilon)
            {
                float sina = (float)Math.Sin(MW_D2R * newXAngle);
                float cosa = (float)Math.Cos(MW_D2R * newXAngle);

                Vector dirTmp = eyeVec - position;

                float rM = dirTmp.Length; 
                float r = (rM * wVec).Length;
                Vector wn1 = cosa * wVec;
                Vector nVec1 = sina * dirVector;
                Vector ws1 = wn1 + nVec1;
                CameraEye = position + r * ws1;
                Vector gluUp = CrossProduct(ws1, normalVec);
                gluUp.Normalize();
                CameraUpDir = gluUp;
            }

            // Turning moves the eye in the plane of yawW and the side axis, perpendicular to the
            // current up. Angle 0 returns it along yawW, and 90° puts it on the side axis.
            if (Math.Abs(newYAngle) > float.Epsilon)
            {
                float sina = (float)Math.Sin(MW_D2R * newYAngle);
                float cosa = (float)Math.Cos(MW_D2R * newYAngle);

                // This block starts from the eye direction and up vector left by the tilt block,
                // if it ran, so both rotations combine.
                Vector dirTmp = eyeVec - position;
                float rM = dirTmp.Length;
                float r = (rM * wVec).Length;
                Vector yawW = CrossProduct(normalVec, CameraUpDir.Normalized());
                Vector wn1 = cosa * yawW;
                Vector nVec1 = sina * normalVec;
                Vector ws1 = wn1 + nVec1;
                CameraEye = position + r * ws1;
            }

        }

        /// <summary>
        /// Calculates the cross product between two vectors.
        /// </summary>
        /// <param name="vec1">The first 3-dimensional Vector.</param>
        /// <param name="vec2">The second 3-dimensional Vector.</param>
        /// <returns>vec x vec2</returns>
        private Vector CrossProduct(Vector vec1, Vector vec2)
        {
            // Right-handed cross product: (1,0,0) × (0,1,0) = (0,0,1). The result is zero for
            // parallel inputs.
            float vec1x = vec1.X;
            float vec1y = vec1.Y;
            float vec1z = vec1.Z;

            float vec2x = vec2.X;
            float vec2y = vec2.Y;
            float vec2z = vec2.Z;

            return new Vector(vec1y * vec2z - vec1z * vec2y,
                               vec1z * vec2x - vec1x * vec2z,
                               vec1x * vec2y - vec1y * vec2x);
        }
        /// <summary>
        /// 初始化基本信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected Viewer(SerializationInfo info, StreamingContext context)
        {

        }

        
        /// <summary>
        /// 序列化数据
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

        }
        //获取数据
        public void GetGlobalData(GlobalData3D globalData)
        {
            // Only stores the reference; nothing is copied.
            m_globalData = globalData;
        }
        //获取反序列化数据
        public void GetDeserializationViewData(Viewer view)
        {
            // ShapeList becomes the same list object as the other viewer's, so later changes
            // through either viewer are seen by both.
            ShapeList = view.ShapeList;
            m_globalData = view.m_globalData;
        }
        /// <summary>
        /// 释放相关资源
        /// </summary>
        public void ResourceDestory()
        {
            try
            {
                // Clearing isLoaded first stops OnPaint and OnSizeChanged from touching GL while
                // teardown runs. Everything sits in one try block, so an exception from any
                // element's ResourceDestory stops the remaining steps and is only logged.
                this.isLoaded = false;

                if (m_shapeList != null)
                {
                    for (int i = 0; i < m_shapeList.Count; i++)
                    {
                        if (m_shapeList[i] != null)
                        {
                            m_shapeList[i].ResourceDestory();
                            m_shapeList[i] = null;
                        }
                    }
                }
                m_shapeList = null;

                if (ActionList != null)
                {
                    for (int j = 0; j < ActionList.Count; j++)
                    {
                        if (ActionList[j] != null)
                        {
                            ActionList[j].ResourceDestory();
                            ActionList[j] = null;
                        }
                    }
                }
                ActionList = null;

                stopWatch = null;
                //scenetree切换时会出现回收问题 舍弃 
                bgwCameraAnimator = null;

                if (ShapeList != null)
                {
                    for (int j = 0; j < ShapeList.Count; j++)
                    {
                        if (ShapeList[j] != null)
                        {
                            ShapeList[j].ResourceDestory();
                            ShapeList[j] = null;
                        }
                    }
                }
                ShapeList = null;

                if (this.td != null)
                {
                    this.td.ResourceDestory();
                    this.td = null;
                }

                if(this.shapeSliceList!=null)
                {
                    for(int i=0;i<shapeSliceList.Count;i++)
                    {
                        if (shapeSliceList[i] != null)
                        {
                            this.shapeSliceList[i].ResourceDestory();
                            this.shapeSliceList[i] = null;
                        }
                    }
                }
                this.shapeSliceList = null;

                

                if(ProjectLayerList!=null)
                {
                    for (int j = 0; j < ProjectLayerList.Count; j++)
                    {
                        if (ProjectLayerList[j] != null)
                        {
                            ProjectLayerList[j].ResourceDestory();
                            ProjectLayerList[j] = null;
                        }
                    }
                }
                ProjectLayerList = null;
                this.ProjectPointColorList = null;
                m_Map_delegate = null;

            }
            catch (Exception ex)
            {
                CGlobalDataManager.Loginfo.WriteLoginfo("ResourceDestory" + ex.ToString());
            }
        }
 
        /// <summary>
        /// Its elements are released and the list is nulled in ResourceDestory.
        /// </summary>
        public List<Lorderia.Framework.Shapes.LorderiaShape> shapeSliceList = new List<Lorderia.Framework.Shapes.LorderiaShape>();
        /// <summary>
        /// When true, OnLoad asks fatherControl to pull projection data from the model once loading
        /// has finished.
        /// </summary>
        public bool update = false;
        /// <summary>
        /// Disposes the designer container if one exists, then defers to GLControl's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);//原来的申请进行处理
        }
        
        private System.ComponentModel.IContainer components = null;
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Viewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Viewer";
            this.Size = new System.Drawing.Size(232, 210);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
