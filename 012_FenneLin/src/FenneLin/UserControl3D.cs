using System;
using System.Runtime.Remoting.Messaging;
using FenneLin.Action3D;
using System.Windows.Forms;
using FenneLin.DialogForm;
using LORDERIA.ObjectLibrary;
using System.Drawing;
using DrataTix;
using System.Collections.Generic;
using FenneLin.Shapes3D;
using FenneLin.Algorithm;
using System.Drawing.Drawing2D;
using FenneLin._3DDialog;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;
using Lorderia.Framework;
using OpenTK;
using System.Runtime.Serialization;
using OblaTia;

namespace FenneLin
{

    /// <summary>
    /// Custom serialization writes three values: the viewer, the model data and the projection
    /// style. The 2D shapes, the projection grid, the slice engine and the undo history are not
    /// written, so they must be set again or rebuilt after loading.
    /// </summary>
    [Serializable]
    public class UserControl3D : UserControl, ISerializable
    {
        #region members

        /// <summary>
        /// The docked viewer that draws the models and projected layers. refreshView disposes this
        /// instance and puts a new one in its place, so any other holder of the old reference is
        /// left with a disposed control.
        /// </summary>
        public Viewer viewer;
        /// <summary>
        /// Undo and redo history. Each entry pushed through AddAction carries its own clone of
        /// globalData, so later edits to the live data do not reach stored states.
        /// </summary>
        ActionManager3D manager3D = new ActionManager3D();
        #region 2D Data

        /// <summary>
        /// 2D drawing shapes grouped by layer: the outer list is one entry per layer, the inner
        /// list holds that layer's shapes. It feeds the projection and vector slicing, and the
        /// bSelect flag on each shape decides which shapes the transform and pan code moves.
        /// </summary>
        private List<List<LorderiaShape>> m_shapeList2D;
        /// <summary>
        /// Layer objects of the 2D drawing. They can only be set from outside, through LayerList2D,
        /// and get2DDataFromLayer is the one method that reads them.
        /// </summary>
        private List<LorderiaLayer>       layerList2D;
        /// <summary>
        /// Taken from the transform dialog. When true, a model transform also pans and rotates the
        /// selected 2D shapes so they stay aligned with the model.
        /// </summary>
        private bool b2dDataChange = false;
        /// <summary>
        /// Settings singleton. The constructor loads machine definitions through it, and the
        /// selected machine then initialises the processor.
        /// </summary>
        private clsSettings mSetup = clsSettings.Instance();
        /// <summary>
        /// Static reference set by the constructor, so it holds the most recently built control.
        /// ShowException uses it as the message box owner and to marshal calls onto its UI thread.
        /// </summary>
        private static UserControl3D instance;
        #endregion

        #region 3D Data
        /// <summary>
        /// Model list plus current model. It is shared by reference with the viewer (GetGlobalData)
        /// and the undo manager, and it is replaced outright on undo, redo and deserialization, so
        /// the viewer has to be given the new object each time.
        /// </summary>
        public GlobalData3D globalData = new GlobalData3D();
        /// <summary>
        /// Owns the grid built from model vertices and performs the mapping of 2D layers onto the
        /// model surface. Its GridPoint and GridGap properties decide whether
        /// getProjectDataFromModel rebuilds the grid first.
        /// </summary>
        Projection projection = new Projection();

        /// <summary>
        /// Exposes the live list itself, not a copy, so outside changes affect the viewer and the
        /// projection directly.
        /// </summary>
        public List<LorderiaShape3D> ModelShapeList
        {
            get { return globalData.m_modelShapeList; }
            set { globalData.m_modelShapeList = value; }
        }

        /// <summary>
        /// Live per-layer 2D shapes. A caller that replaces this list should project again, because
        /// the projected layers are derived from it.
        /// </summary>
        public List<List<LorderiaShape>> ShapeList2D
        {
            get { return m_shapeList2D; }
            set { m_shapeList2D = value; }
        }

        /// <summary>
        /// Write-only. The value is read only by get2DDataFromLayer.
        /// </summary>
        public List<LorderiaLayer> LayerList2D
        {
            set { layerList2D = value; }
        }

        /// <summary>
        /// Core object handed in by reference to the constructor. Its layer list fills the slice
        /// settings dialog.
        /// </summary>
        public DrataTix.HmCadCore m_core = null;

        /// <summary>
        /// When true, only 2D shapes whose bSelect flag is set are projected onto the model. When
        /// false, every shape that allows marking is projected.
        /// </summary>
        public bool BSelectMark = false;
        /// <summary>
        /// Processor singleton. The constructor initialises it with the machine that mSetup
        /// selects.
        /// </summary>
        private clsProcessor mProcessor = clsProcessor.Instance();

        /// <summary>
        /// The four boundary fields start at the opposite extremes, so the first vertex seen sets
        /// both min and max. getProjectDataFromModel resets them before each conversion, and
        /// calShapeBoundary widens them. If no vertex is seen they keep MaxValue and MinValue.
        /// </summary>
        private float leftBoundry   = float.MaxValue;
        private float rightBoundry  = float.MinValue;
        private float bottomBoundry = float.MaxValue;
        private float topBoundry    = float.MinValue;

        /// <summary>
        /// One color per projected layer, in the same order as projectLayerList. Both are passed to
        /// the viewer together.
        /// </summary>
        private List<System.Drawing.Color> colorList = new List<Color>();
        /// <summary>
        /// Output of the latest projection run, one Layer3D per 2D layer. Get3DModelUdmBin returns
        /// it, and the viewer receives the same list.
        /// </summary>
        private List<Layer3D> projectLayerList;


        /// <summary>
        /// Slice engine. generateSliceData creates it when it is null, the slice settings dialog
        /// replaces it, and adding a model sets it back to null. refreshView passes it to the new
        /// viewer.
        /// </summary>
        ThreeDPrint TD;

        #endregion

        #region 3D projection type

        /// <summary>
        /// Defaults to plain projection. With ShapeValueZ the Projection step is skipped and each
        /// converted point takes its Z from the 2D shape itself.
        /// </summary>
        private ProjectionStyle projectionType = ProjectionStyle.Projection;

        public ProjectionStyle ProjectionType
        {
            set { projectionType = value; }
            get { return projectionType; }
        }

        #endregion

        #endregion
        #region 继承ISerializable接口

        /// <summary>
        /// Deserialization constructor. It does not run InitializeComponent or build menus, so the
        /// object only carries the three values until GetDeserializationData copies them into a
        /// working control.
        /// </summary>
        protected UserControl3D(SerializationInfo info, StreamingContext context)
        {
            viewer         = (Viewer)info.GetValue("viewer", typeof(Viewer));
            globalData     = (GlobalData3D)info.GetValue("globalData", typeof(GlobalData3D));

            // A stream written without a projectionType entry makes GetValue throw. The catch
            // falls back to plain projection so such streams still load.
            try
            {
                projectionType = (ProjectionStyle)info.GetValue("projectionType", typeof(ProjectionStyle));
            }
            catch (Exception)
            {
                projectionType = ProjectionStyle.Projection;
            }
        }

        /// <summary>
        /// The keys written here must match the names read by the deserialization constructor, or
        /// loading fails or drops values.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("viewer", viewer);
            info.AddValue("globalData", globalData);            
            info.AddValue("projectionType", projectionType);
        }

        /// <summary>
        /// Takes the loaded model data by reference, copies the loaded viewer state into the
        /// existing viewer, recomputes vertex values for each loaded model, seeds the undo history
        /// with the current model and finally takes the projection style. A null model list skips
        /// the vertex pass.
        /// </summary>
        public void GetDeserializationData(UserControl3D user)
        {
            globalData = user.globalData;
            viewer.GetDeserializationViewData(user.viewer);
            if (globalData.m_modelShapeList != null)
            {
                for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
                {
                    globalData.m_modelShapeList[i].CalVertexValue();
                }
            }
            // Runs after the vertex pass, so the first undo entry clones a model whose vertex
            // values are already computed.
            ConserveActionList();
            projectionType = user.ProjectionType;
        }

        /// <summary>
        /// Seeds undo with an ActionCreate entry that holds a clone of the current model and is
        /// bound to the viewer. It does nothing when there is no current model. The empty model
        /// built first is only a placeholder that the clone replaces.
        /// </summary>
        public void ConserveActionList()
        {
            LorderiaShape3D curModel = new LorderiaShape3D();

            if (globalData.m_currentModelShape != null)
            {
                curModel = globalData.m_currentModelShape.Clone();
                List<LorderiaShape3D> curList = new List<LorderiaShape3D>();
                curList.Add(curModel);
                ActionBase3D action = new ActionCreate(globalData);
                action.SetDataList(curList);
                action.SetNewOperateShape(curList);
                action.SetView(viewer);
                manager3D.AddAction(action);
                // Gives the manager the live data object after the action is stored, so later undo
                // and redo compare against this object.
                manager3D.GetGlobalData(globalData);
            }
        }

        #endregion

        /// <summary>
        /// Order matters here: InitializeComponent builds the menu strip first, then the viewer is
        /// created, linked to globalData, added and docked to fill. The model list is set to a new
        /// empty list so handlers can iterate it right away. Machine settings are loaded from the
        /// Data folder under the application base directory.
        /// </summary>
        public UserControl3D(ref DrataTix.HmCadCore _core)
        {
            InitializeComponent();

            viewer = new Viewer(this);
            viewer.GetGlobalData(globalData);

            Controls.Add(viewer);
            viewer.Dock = DockStyle.Fill;
            // From here on ShowException shows its messages over this control.
            instance = this;
            globalData.m_modelShapeList = new List<LorderiaShape3D>();
            manager3D.SetView(viewer);

            // The processor is initialised only after the machines are loaded, because it receives
            // mSetup.Machine.
            mSetup.LoadAllMachines(AppDomain.CurrentDomain.BaseDirectory + "\\Data");
            mProcessor.Init(mSetup.Machine);

            m_core = _core;
        }


        #region Definition of method functions

        #region 显示3D模型视图

        /// <summary>
        /// Resets the viewer and sets the same camera as the Z key and the Top menu item. An
        /// exception is shown to the user, and the view is repainted either way.
        /// </summary>
        public void SetTopViewMode()
        {
            try
            {
                viewer.ViewInitinal();
                viewer.SetCamera(new Vector(0, 0, 1), new Vector(0, 1, 0), -1);
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
            finally
            {
                // The finally block repaints even when the camera call threw, so the view never
                // keeps a half-updated frame.
                viewer.Invalidate();
            }

        }

        /// <summary>
        /// Rebuilds the viewer control from scratch while keeping its state: it remembers the
        /// display mode, disposes the old control, creates a new one and gives it the model list,
        /// global data, projected layers, colors, display mode, slice engine and update flag. Any
        /// error is logged and shown, not thrown.
        /// </summary>
        public void refreshView(bool update = false)
        {
            try
            {
                // Read before disposal, because the new viewer starts with its own default mode.
                Viewer.PolygonDisplayMode displayMode = viewer.DisplayMode;
                this.Controls.Remove(viewer);
                viewer.Dispose();
                viewer = new Viewer(this);
                viewer.ShapeList = globalData.m_modelShapeList;
                // Each STL model is marked as not prepared so that the new viewer prepares its
                // mesh again and does not rely on state kept by the disposed one.
                foreach (LorderiaShape3D shape in viewer.ShapeList)
                {
                    if (shape.ShapeType3D == LorderiaShapeType3D.StlFlie3D)
                    {
                        ((LorderiaStlFile)shape).IsPrepared = false;
                    }
                }
                viewer.GetGlobalData(globalData);
                viewer.ProjectLayerList = this.projectLayerList;
                viewer.ProjectPointColorList = this.colorList;
                viewer.DisplayMode = displayMode;
                // The map-align callback is wired only when mapping is on. A new viewer starts
                // with no subscribers, so this has to be repeated on every rebuild.
                if (GlobalManager.HM_GlobalData.bMap)
                {
                    viewer.m_Map_delegate += this.MapAlign;
                }
                this.Controls.Add(viewer);
                viewer.Dock = DockStyle.Fill;
                // The slice engine is passed along, which may be null, for example right after a
                // model is added.
                viewer.td = TD;
                viewer.update = update;
                viewer.Invalidate(true);
            }
            catch (Exception exception)
            {
                // A failed rebuild is logged and shown but not rethrown. The control may then hold
                // a disposed or partly set-up viewer.
                CGlobalDataManager.Loginfo.WriteLoginfo("refreshView error" + exception.ToString());
                MessageBox.Show("refreshView error" + exception.ToString());
            }
        }

        /// <summary>
        /// 清除3D投影数据
        /// </summary>
        public void Clear3DMemory()
        {
            // Swaps in a new empty list and does not clear the old one, so Layer3D objects
            // referenced elsewhere stay intact. They are not passed through ResourceDestory here.
            projectLayerList = new List<Layer3D>();
            viewer.ProjectLayerList = projectLayerList;
            GlobalManager.GC_Collect.ClearMemory();
        }

        #endregion

        #region 资源回收

        /// <summary>
        /// Tears down everything this control owns: projected layers, model data, viewer,
        /// projection grid and slice engine, then every 2D shape. Most fields end up null, so no
        /// method that touches viewer, globalData or projection can be used afterwards.
        /// </summary>
        public void ResourceDestory()
        {
            try
            {
                int i;
                // Layer slots are set to null rather than removed, so the list keeps its length.
                if (projectLayerList != null)
                {
                    for (i = 0; i < projectLayerList.Count; i++)
                    {
                        if (projectLayerList[i] != null)
                        {
                            projectLayerList[i].ResourceDestory();
                            projectLayerList[i] = null;
                        }
                    }
                }

                // The model data is released and then set to null. The viewer and the undo manager
                // may still hold references to it.
                if (globalData!=null)
                {
                    globalData.ResourceDestory();
                    globalData = null;
                }

                if (viewer!=null)
                {
                    viewer.ResourceDestory();
                    viewer = null;
                }

                if (projection!=null)
                {
                    projection.ResourceDestory();
                    projection = null;
                }

                // These three are only dropped, not cleaned up.
                layerList2D    = null;
                manager3D      = null;
                mSetup         = null;

                if (TD != null)
                {
                    TD.ResourceDestory();
                    TD = null;
                }

                // The 2D shapes are released one by one. Each shape gets ResourceDestory and then
                // ResourceRestore, in that order, before its slot is set to null.
                if (m_shapeList2D!=null)
                {
                    for (i = 0; i < m_shapeList2D.Count; i++)
                    {
                        if (m_shapeList2D[i]!=null)
                        {
                            for (int j = 0; j < m_shapeList2D[i].Count; j++)
                            {
                                if (m_shapeList2D[i][j] != null)
                                {
                                    m_shapeList2D[i][j].ResourceDestory();
                                    m_shapeList2D[i][j].ResourceRestore();
                                    
                                    m_shapeList2D[i][j] = null;
                                }
                            }

                            m_shapeList2D[i] = null;
                        }
                    }
                    m_shapeList2D = null;
                }
            }
            catch (Exception exception)
            {
                // An exception stops the teardown where it happened, and only the log records it.
                // Fields not reached yet stay set.
                CGlobalDataManager.Loginfo.WriteLoginfo("ResourceDestory error" + exception.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Display mode in effect before Show3DSliceLayerData hid the model. Null means nothing is
        /// waiting to be restored.
        /// </summary>
        private Viewer.PolygonDisplayMode? hiddenDisplayMode = null;

        /// <summary>
        /// 显示显示3D数据有无切片图层的数据
        /// </summary>
        /// <param name="display"> true:显示 false:不显示</param>
        public void Show3DSliceLayerData(bool display)
        {
            // Hiding stores the current mode only if it is not already NoDisplay, so calling hide
            // twice does not overwrite the saved mode with NoDisplay. Showing restores the saved
            // mode once and clears it. Show without an earlier hide leaves the mode as it is.
            Viewer.PolygonDisplayMode displayMode = viewer.DisplayMode;
            if (!display)
            {
                if (displayMode != Viewer.PolygonDisplayMode.NoDisplay)
                {
                    hiddenDisplayMode = displayMode;
                }
                viewer.DisplayMode = Viewer.PolygonDisplayMode.NoDisplay;
            }
            else if (hiddenDisplayMode.HasValue)
            {
                // The saved mode is used once. A second show call changes nothing.
                viewer.DisplayMode = hiddenDisplayMode.Value;
                hiddenDisplayMode = null;
            }
            // Invalidate(true) also repaints the viewer's child controls.
            viewer.Invalidate(true);
        }


        /// <summary>
        /// Converts a hue in degrees plus saturation and value in 0..1 into an opaque color. The
        /// hue picks one of six 60-degree sectors, and f is the position inside that sector.
        /// Example: hue 90, saturation 1, value 1 gives hi 1 and f 0.5, so v = 255, p = 0 and q =
        /// 128 (127.5 rounds to the even 128), and the result is (128, 255, 0).
        /// </summary>
        private static System.Drawing.Color ColorFromHSV(double hue, double saturation, double value)
        {
            // For a negative hue, Math.Floor and % give a negative sector number, and that falls
            // through to the last branch.
            var hi = Convert.ToInt32(Math.Floor(hue / 60)) % 6;
            var f = hue / 60 - Math.Floor(hue / 60);

            // Value is scaled to the 0..255 channel range once here, so v, p, q and t are already
            // channel values.
            value = value * 255;
            var v = Convert.ToInt32(value);
            var p = Convert.ToInt32(value * (1 - saturation));
            var q = Convert.ToInt32(value * (1 - f * saturation));
            var t = Convert.ToInt32(value * (1 - (1 - f) * saturation));

            System.Drawing.Color color;
            // Each sector orders the same four values differently into R, G and B, which is the
            // standard HSV-to-RGB sector table.
            if (hi == 0)
                color = System.Drawing.Color.FromArgb(255, v, t, p);
            else if (hi == 1)
                color = System.Drawing.Color.FromArgb(255, q, v, p);
            else if (hi == 2)
                color = System.Drawing.Color.FromArgb(255, p, v, t);
            else if (hi == 3)
                color = System.Drawing.Color.FromArgb(255, p, q, v);
            else if (hi == 4)
                color = System.Drawing.Color.FromArgb(255, t, p, v);
            else
                color = System.Drawing.Color.FromArgb(255, v, p, q);

            return color;
        }

        /// <summary>
        /// Shows an error as a warning box. Called from a non-UI thread while the control is alive,
        /// it re-posts itself to the UI thread with BeginInvoke and returns at once without
        /// waiting. Without a live instance it shows the full exception text instead of only the
        /// message.
        /// </summary>
        public static void ShowException(Exception exception)
        {
            if (instance != null && !instance.Disposing)
            {
                // BeginInvoke queues the call on the control's thread, so the box appears later
                // and the caller does not block.
                if (instance.InvokeRequired)
                {
                    instance.BeginInvoke(new Action<Exception>(ShowException), exception);
                }
                else
                {
                    // Only the message is shown when there is an owner window. The stack trace
                    // goes into the box only in the fallback branch.
                    MessageBox.Show(instance, exception.Message, "Error!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
            else
            {
                // The fallback has no owner window, so the box is not tied to this control.
                MessageBox.Show(exception.ToString(), "Error!", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The six view handlers share one pattern: set a fixed camera pair, show any exception,
        /// and repaint in finally. The top view uses the same vectors as the Z key.
        /// </summary>
        private void TopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.SetCamera(new Vector(0, 0, 1), new Vector(0, 1, 0), -1);
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
            finally
            {

                viewer.Invalidate();
            }
        }



        /// <summary>
        /// Bottom view: both vectors of the top view negated. Same pair as Shift+Z.
        /// </summary>
        private void ButtomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.SetCamera(new Vector(0, 0, -1), new Vector(0, -1, 0), -1);
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
            finally
            {

                viewer.Invalidate();
            }
        }

        /// <summary>
        /// Front view, same vectors as Shift+Y.
        /// </summary>
        private void FrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.SetCamera(new Vector(0, -1, 0), new Vector(0, 0, 1), -1);
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
            finally
            {

                viewer.Invalidate();
            }
        }

        /// <summary>
        /// Back view, same vectors as the Y key.
        /// </summary>
        private void BackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.SetCamera(new Vector(0, 1, 0), new Vector(0, 0, 1), -1);
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
            finally
            {

                viewer.Invalidate();
            }
        }

        /// <summary>
        /// Left view, same vectors as Shift+X.
        /// </summary>
        private void LeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.SetCamera(new Vector(-1, 0, 0), new Vector(0, 0, 1), -1);
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
            finally
            {

                viewer.Invalidate();
            }
        }

        /// <summary>
        /// Right view, same vectors as the X key.
        /// </summary>
        private void RightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.SetCamera(new Vector(1, 0, 0), new Vector(0, 0, 1), -1);
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
            finally
            {

                viewer.Invalidate();
            }
        }

        /// <summary>
        /// Unlike the fixed views, the repaint sits inside the try block, so a failed reset is
        /// shown but not repainted.
        /// </summary>
        private void ResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.ResetCamera();
                // The repaint runs only if ResetCamera did not throw.
                viewer.Invalidate();
            }
            catch (Exception exception)
            {
                ShowException(exception);
            }
        }

       

        /// <summary>
        /// Loads a model through the Load3DModel dialog. On OK, every model is recolored as not
        /// current, the new model is optionally moved to the origin, made current with highlight
        /// colors, initialised, sliced, then added or put in place of the previous current model.
        /// Finally the grid and projection are rebuilt, the viewer is refreshed and an undo entry
        /// is recorded.
        /// </summary>
        private void ToolStripMenuItem_ModelAdd_Click(object sender, EventArgs e)
        {
            try
            {
                Load3DModel load3D = new Load3DModel();
                // The dialog receives the current model, which it may replace or edit.
                load3D.SetOldShapeValue(globalData.m_currentModelShape);
                // Position of the current model, found by ShapeID before the dialog opens. It
                // stays 0 when no model matches, and the replace branch later writes to that slot.
                int index = 0;
                for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
                {
                    if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                    {
                        index = i;
                        break;
                    }
                }
                // Cancel skips every change, and the dialog is still disposed.
                if (load3D.ShowDialog() == DialogResult.OK)
                {
                    // Every existing model gets the non-current colors first. Only the model that
                    // becomes current is highlighted below.
                    for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
                    {
                        globalData.m_modelShapeList[i].Colors = Color.Cyan;
                        globalData.m_modelShapeList[i].sliceProperty.sliceColor = Color.DimGray;
                    }
                    // The dialog can close with OK and no model. The handler then returns with the
                    // other models already recolored.
                    if (load3D.CurrentModelShape == null)
                    {
                        return;
                    }
                    // Centering applies only to STL models. It moves the mesh so its XY
                    // bounding-box center is at the origin and its lowest point is at Z 0.
                    bool bCenter = load3D.ModelToCenter();
                    if (bCenter)
                    {
                        Vector dPoint = new Vector();
                        if (load3D.CurrentModelShape.ShapeType3D == LorderiaShapeType3D.StlFlie3D)
                        {
                            LorderiaStlFile stlEntity = (LorderiaStlFile)load3D.CurrentModelShape;
                            // Example: MeshMin (10, 20, 5) and MeshMax (30, 60, 15) give dPoint
                            // (20, 40, 5), so a vertex at (30, 60, 15) moves to (10, 20, 10).
                            dPoint.X = (stlEntity.MeshMin.X + stlEntity.MeshMax.X) / 2;
                            dPoint.Y = (stlEntity.MeshMin.Y + stlEntity.MeshMax.Y) / 2;
                            dPoint.Z = stlEntity.MeshMin.Z;
                            for (int i = 0; i < stlEntity.GlobalPoints3D.Count; i++)
                            {
                                load3D.CurrentModelShape.GlobalPoints3D[i].X = stlEntity.GlobalPoints3D[i].X - dPoint.X;
                                load3D.CurrentModelShape.GlobalPoints3D[i].Y = stlEntity.GlobalPoints3D[i].Y - dPoint.Y;
                                load3D.CurrentModelShape.GlobalPoints3D[i].Z = stlEntity.GlobalPoints3D[i].Z - dPoint.Z;
                            }
                        }
                    }
                    // The loaded model becomes current and takes the configured highlight color
                    // and a blue slice color, which ModelChange and DeleteShapeModel also use to
                    // mark the current model.
                    globalData.m_currentModelShape = load3D.CurrentModelShape;
                    globalData.m_currentModelShape.Colors = GlobalManager.HM_GlobalData._SystemParam.Cur3DShapeColor;
                    globalData.m_currentModelShape.sliceProperty.sliceColor = Color.Blue;
                    globalData.m_currentModelShape.InitData();
                    globalData.m_currentModelShape.RefreshData();
                    // Slices use the current 2D shapes, so for vector slicing the 2D drawing must
                    // already be in place.
                    generateSliceData(globalData.m_currentModelShape, m_shapeList2D);


                    if (globalData.m_currentModelShape != null)
                    {
                        // A new model is appended when the dialog asks for it or the list is
                        // empty. Otherwise it takes the slot of the old current model.
                        if (load3D.AddNewShape || globalData.m_modelShapeList.Count == 0)
                        {
                            globalData.m_modelShapeList.Add(globalData.m_currentModelShape);
                        }
                        else
                        {
                            globalData.m_modelShapeList[index] = globalData.m_currentModelShape;
                        }

                    }
                    // The grid is rebuilt before projecting, because the model geometry changed.
                    refreshProjectGrid();
                    getProjectDataFromModel();
                    viewer.ShapeList = globalData.m_modelShapeList;
                    viewer.Invalidate(true);

                    // The viewer gets its own copy of the model list for its history before this
                    // control records its snapshot.
                    viewer.ConserveActionList(globalData.m_modelShapeList);
                    AddAction(new ActionCreate());
                    // Dropping the engine makes the next generateSliceData call create a new one.
                    // Until then refreshView passes null to the viewer.
                    TD = null;
                }
                load3D.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        
        /// <summary>
        /// The parent menu item does nothing on click. Its two sub-items handle deleting one model
        /// or all models.
        /// </summary>
        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Collects the vertices that the triangles reference, in index-list order, from all models
        /// except NC file models, and rebuilds the projection grid with the configured gap. A
        /// vertex shared by several triangles is added once per reference. A forced collection
        /// follows, as the temporary list can be large.
        /// </summary>
        private void refreshProjectGrid()
        {
            float gridGap = GlobalManager.HM_GlobalData._SystemParam.m_3DGridGap;
            List<PointF3D> list = new List<PointF3D>();

            // NC file models take no part in the grid, so paths projected onto the surface ignore
            // them.
            foreach (LorderiaShape3D shape in globalData.m_modelShapeList)
            {
                if (shape.ShapeType3D == LorderiaShapeType3D.NCFile)
                {
                    continue;
                }
                foreach (int pointIndex in shape.IndexList)
                {
                    list.Add(shape.GlobalPoints3D[pointIndex]);
                }
            }


            // An empty vertex list still reaches RefreshGrid, for example after every model was
            // deleted.
            projection.RefreshGrid(list, gridGap);
            System.GC.Collect();
        }

        /// <summary>
        /// Recomputes the projected 2D layers: clears old results, rebuilds the grid if needed,
        /// resets the bounding box, converts every 2D layer into densified 3D polylines, maps them
        /// onto the grid unless the style is ShapeValueZ, and hands layers, colors and models to
        /// the viewer. Running out of memory shows a warning instead of throwing.
        /// </summary>
        public void getProjectDataFromModel()
        {
            try
            {
                // Old projected layers are dropped before the new run, so a failure part-way
                // leaves the viewer with an empty list, not stale data.
                Clear3DMemory();
                long startTime = DateTime.Now.Ticks;
                // The grid is rebuilt when it is missing, has fewer than four points, or was built
                // with a gap that differs from the current setting by more than 0.01. Example: a
                // grid built at 0.5 with the setting now 0.52 differs by 0.02 and is rebuilt.
                if (projection.GridPoint == null || projection.GridPoint.Count < 4 || Math.Abs(projection.GridGap - GlobalManager.HM_GlobalData._SystemParam.m_3DGridGap) > 0.01)
                {
                    refreshProjectGrid();
                }

                // The boundary fields must be reset before conversion, because shapeConvert only
                // widens them.
                colorList = new List<System.Drawing.Color>();
                leftBoundry = float.MaxValue;
                rightBoundry = float.MinValue;
                bottomBoundry = float.MaxValue;
                topBoundry = float.MinValue;
                // The color list is replaced through the ref argument, one entry per 2D layer.
                projectLayerList = get2DDataFromLayerNew(ref colorList);
                // With ShapeValueZ the converted points already carry each shape's Z, so no
                // projection runs and the layers go to the viewer as converted.
                if (this.projectionType != ProjectionStyle.ShapeValueZ)
                {
                    // The 2D center is the middle of the collected bounding box. Example: left 0,
                    // right 100, bottom -20, top 20 gives (50, 0).
                    projection.Centry2D = new PointF((leftBoundry + rightBoundry) * 0.5f, (bottomBoundry + topBoundry) * 0.5f);
                    projection.Set2DBoundary(leftBoundry, rightBoundry, bottomBoundry, topBoundry);
                    projection.PasteStyle = this.projectionType;
                    // With the cut option on, the cutting variant runs only if the grid has
                    // points. Otherwise the layers stay unprojected.
                    if (!GlobalManager.HM_GlobalData._SystemParam.CutOverrange3DPoint)
                    {
                        projection.GetProjectionDataNew(ref projectLayerList);
                    }
                    else
                    {
                        if (projection.GridPoint != null && projection.GridPoint.Count > 0)
                        {
                            projection.GetProjectionDataNewCut(ref projectLayerList);
                        }

                    }

                }
                // The viewer receives the same list object that Get3DModelUdmBin later returns.
                viewer.ProjectLayerList = projectLayerList;
                viewer.ProjectPointColorList = colorList;
                viewer.ShapeList = globalData.m_modelShapeList;
                viewer.Invalidate();
                long end = DateTime.Now.Ticks;
            }
            catch (OutOfMemoryException)
            {
                // The memory warning leaves the projection list empty, as cleared at the start of
                // this method.
                MessageBox.Show("贴图失败！系统内存不足，无法执行贴图！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show("getProjectDataFromModel:" + ex.ToString());
            }
        }

        /// <summary>
        /// Draws the XY outline of every model triangle into a bitmap at one pixel per model unit.
        /// Y is flipped so that larger model Y is nearer the top of the image. currentP receives
        /// the model coordinate of the top-left corner, and width and height receive the model
        /// extents, at least 1. Any exception returns null.
        /// </summary>
        public Bitmap Get3DPicture2(ref PointF currentP, ref float width, ref float height)
        {
            try
            {
                // Returns null when there are no models, so callers must check the result.
                if (this.globalData.m_modelShapeList == null || this.globalData.m_modelShapeList.Count == 0) return null;
                float minX = float.MaxValue;
                float maxX = float.MinValue;
                float minY = float.MaxValue;
                float maxY = float.MinValue;
                foreach (LorderiaShape3D shape3d in this.globalData.m_modelShapeList)
                {
                    for (int i = 0; i < shape3d.GlobalPoints3D.Count; i++)
                    {
                        minX = Math.Min(minX, shape3d.GlobalPoints3D[i].X);
                        maxX = Math.Max(maxX, shape3d.GlobalPoints3D[i].X);
                        minY = Math.Min(minY, shape3d.GlobalPoints3D[i].Y);
                        maxY = Math.Max(maxY, shape3d.GlobalPoints3D[i].Y);
                    }
                }
                // The sentinels are still in place only when every model had zero vertices.
                if (minX == float.MaxValue || maxX == float.MinValue || minY == float.MaxValue || maxY == float.MinValue) return null;
                long time2 = DateTime.Now.Ticks;
                // The top-left corner in model space is (minX, maxY), because the image Y axis
                // runs downward.
                currentP = new PointF(minX, maxY);
                width = maxX - minX;
                height = maxY - minY;
                // Only the reported sizes are raised to 1. The bitmap is sized from the truncated
                // extents.
                if (width < 1) width = 1;
                if (height < 1) height = 1;
                // Casting truncates the extents, so a width of 10.9 units gives a 10-pixel bitmap.
                Bitmap bmp = new Bitmap((int)(maxX - minX), (int)(maxY - minY));
                Graphics g = Graphics.FromImage(bmp);
                foreach (LorderiaShape3D shape3d in this.globalData.m_modelShapeList)
                {
                    int[] index = shape3d.IndexList;
                    for (int i = 0; i < shape3d.IndexList.Length; i += 3)
                    {
                        List<PointF> ptList = new List<PointF>();
                        // Example: with minX 10 and maxY 20, a vertex at (12, 8) lands at pixel
                        // (2, 12).
                        ptList.Add(new PointF(shape3d.GlobalPoints3D[index[i]].X - minX, maxY - shape3d.GlobalPoints3D[index[i]].Y));
                        ptList.Add(new PointF(shape3d.GlobalPoints3D[index[i + 1]].X - minX, maxY - shape3d.GlobalPoints3D[index[i + 1]].Y));
                        ptList.Add(new PointF(shape3d.GlobalPoints3D[index[i + 2]].X - minX, maxY - shape3d.GlobalPoints3D[index[i + 2]].Y));
                        g.DrawPolygon(Pens.LightGray, ptList.ToArray());
                    }
                }
                long time3 = DateTime.Now.Ticks;
                return bmp;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Like Get3DPicture2, but scaled by the display resolution in pixels per model unit and
        /// drawn with a darkened gray. Bounds are computed in scaled units, while currentP, width
        /// and height are returned in model units.
        /// </summary>
        public Bitmap Get3DPicture(ref PointF currentP,ref float width,ref float height)
        {
            try
            {
                if (this.globalData.m_modelShapeList == null || this.globalData.m_modelShapeList.Count == 0) return null;
                float minX = float.MaxValue;
                float maxX = float.MinValue;
                float minY = float.MaxValue;
                float maxY = float.MinValue;
                float minZ = float.MaxValue;
                float maxZ = float.MinValue;
                float minDeep = 0;
                // Resolution from the settings. Every coordinate is multiplied by it, so 10 means
                // ten pixels per model unit.
                float zResolution = GlobalManager.HM_GlobalData._SystemParam.bDisResolution;
                // Darkening factor for ChangeColor. Example: a resolution of 10 gives -0.1 + 0.1 =
                // 0 and no change. A resolution of 50 gives -0.4, which scales LightGray (211,
                // 211, 211) by 0.6 to 126 per channel.
                float minColorValue = -(zResolution / 100) + 0.1f;
                foreach (LorderiaShape3D shape3d in this.globalData.m_modelShapeList)
                {
                    for (int i = 0; i < shape3d.GlobalPoints3D.Count; i++)
                    {
                        // Bounds are taken after scaling. Example: resolution 10 and X 3.5 give
                        // 35.
                        minX = Math.Min(minX, shape3d.GlobalPoints3D[i].X * zResolution);
                        maxX = Math.Max(maxX, shape3d.GlobalPoints3D[i].X * zResolution);
                        minY = Math.Min(minY, shape3d.GlobalPoints3D[i].Y * zResolution);
                        maxY = Math.Max(maxY, shape3d.GlobalPoints3D[i].Y * zResolution);
                    }
                }
                minDeep = (minZ + maxZ) / 2;
                if (minX == float.MaxValue || maxX == float.MinValue || minY == float.MaxValue || maxY == float.MinValue) return null;
                long time2 = DateTime.Now.Ticks;
                // Dividing by the resolution brings the corner back to model units, matching
                // Get3DPicture2.
                currentP = new PointF(minX / zResolution, maxY / zResolution);
                width = maxX - minX;
                height = maxY - minY;
                if (width < 1) width = 1;
                if (height < 1) height = 1;
                // The bitmap size comes from the scaled extents, so a 20-unit-wide model at
                // resolution 10 is 200 pixels wide.
                Bitmap bmp = new Bitmap((int)(maxX - minX), (int)(maxY - minY));
                Graphics g = Graphics.FromImage(bmp);
                foreach (LorderiaShape3D shape3d in this.globalData.m_modelShapeList)
                {
                    int[] index = shape3d.IndexList;
                    for (int i = 0; i < shape3d.IndexList.Length; i += 3)
                    {
                        List<PointF> ptList = new List<PointF>();
                        ptList.Add(new PointF(shape3d.GlobalPoints3D[index[i]].X * zResolution - minX, maxY - shape3d.GlobalPoints3D[index[i]].Y * zResolution));
                        ptList.Add(new PointF(shape3d.GlobalPoints3D[index[i + 1]].X * zResolution - minX, maxY - shape3d.GlobalPoints3D[index[i + 1]].Y * zResolution));
                        ptList.Add(new PointF(shape3d.GlobalPoints3D[index[i + 2]].X * zResolution - minX, maxY - shape3d.GlobalPoints3D[index[i + 2]].Y * zResolution));
                        // A new Pen with the darkened color is created for each triangle.
                        g.DrawPolygon(new Pen(ChangeColor(Color.LightGray, minColorValue)), ptList.ToArray());
                    }
                }
                // The reported sizes are turned back into model units only now, after the bitmap
                // was sized from the scaled values.
                width = width / zResolution;
                height = height / zResolution;
                long time3 = DateTime.Now.Ticks;
                return bmp;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Lightens or darkens a color while keeping its alpha. A negative factor scales each
        /// channel toward black by 1 + factor. A zero or positive factor moves each channel toward
        /// 255 by that fraction. Results are clamped to 0..255 and truncated.
        /// </summary>
        public Color ChangeColor(Color color, float correctionFactor)
        {
            float red = (float)color.R;
            float green = (float)color.G;
            float blue = (float)color.B;

            // Example of darkening: factor -0.25 becomes 0.75, so 200 turns into 150.
            if (correctionFactor < 0)
            {
                correctionFactor = 1 + correctionFactor;
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            }
            else
            {
                // Example of lightening: factor 0.5 on (100, 0, 200) gives 177.5, 127.5 and 227.5,
                // which truncate to (177, 127, 227).
                red = (255 - red) * correctionFactor + red;
                green = (255 - green) * correctionFactor + green;
                blue = (255 - blue) * correctionFactor + blue;
            }

            // The clamps matter for factors outside -1..1. Below -1 the multiplier goes negative
            // and the channel is clamped to 0.
            if (red < 0) red = 0;
            if (red > 255) red = 255;
            if (green < 0) green = 0;
            if (green > 255) green = 255;
            if (blue < 0) blue = 0;
            if (blue > 255) blue = 255;

            // The float-to-int cast truncates and does not round.
            return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
        }

        /// <summary>
        /// Returns every model triangle as three XY points in model units, with no offset or flip,
        /// listed model by model and in index-list order.
        /// </summary>
        public List<List<PointF>> Get3DModelData()
        {
            // Null, not an empty list, when there are no models.
            if (this.globalData.m_modelShapeList == null || this.globalData.m_modelShapeList.Count == 0) return null;
            float minX = float.MaxValue;
            float maxX = float.MinValue;
            float minY = float.MaxValue;
            float maxY = float.MinValue;
            foreach (LorderiaShape3D shape3d in this.globalData.m_modelShapeList)
            {
                for (int i = 0; i < shape3d.GlobalPoints3D.Count; i++)
                {
                    minX = Math.Min(minX, shape3d.GlobalPoints3D[i].X);
                    maxX = Math.Max(maxX, shape3d.GlobalPoints3D[i].X);
                    minY = Math.Min(minY, shape3d.GlobalPoints3D[i].Y);
                    maxY = Math.Max(maxY, shape3d.GlobalPoints3D[i].Y);
                }
            }
            // The bounds serve only to detect models without vertices. They do not shift the
            // returned points.
            if (minX == float.MaxValue || maxX == float.MinValue || minY == float.MaxValue || maxY == float.MinValue) return null;
            long time2 = DateTime.Now.Ticks;
            List<List<PointF>> returnData = new List<List<PointF>>();
            foreach (LorderiaShape3D shape3d in this.globalData.m_modelShapeList)
            {
                for (int i = 0; i < shape3d.IndexList.Length; i += 3)
                {
                    int[] index = shape3d.IndexList;
                    List<PointF> ptList = new List<PointF>();
                    ptList.Add(new PointF(shape3d.GlobalPoints3D[index[i]].X, shape3d.GlobalPoints3D[index[i]].Y));
                    ptList.Add(new PointF(shape3d.GlobalPoints3D[index[i + 1]].X, shape3d.GlobalPoints3D[index[i + 1]].Y));
                    ptList.Add(new PointF(shape3d.GlobalPoints3D[index[i + 2]].X, shape3d.GlobalPoints3D[index[i + 2]].Y));

                    // Each entry is one triangle with three points. Z is dropped.
                    returnData.Add(ptList);
                }
            }

            return returnData;
        }
        /// <summary>
        /// Rebuilds each projected layer's own polyline list from its shapes' polylines and returns
        /// the live projected list, not a copy. Without projected data it returns a new empty list.
        /// The elapsed time in ticks is written to the console.
        /// </summary>
        public List<Layer3D> Get3DModelUdmBin()
        {
            long start = DateTime.Now.Ticks;
            // An empty result is a new list, so callers cannot reach the control's state through
            // it.
            if (projectLayerList == null || projectLayerList.Count == 0) return new List<Layer3D>();
            foreach (Layer3D layer in this.projectLayerList)
            {
                // Clearing first means repeated calls do not stack duplicate polylines in the
                // layer.
                layer.ClearPolyline();
                foreach (ShapeDataOf3D shape in layer.ShapeList)
                {
                    layer.AddPolyline(shape.PolylineList);
                }
            }
            long end = DateTime.Now.Ticks;
            Console.WriteLine("生成时间" + (end-start).ToString());
            // The caller gets the same list the viewer draws, so changes to it show up in the
            // view.
            return projectLayerList;
        }

        /// <summary>
        /// 打点模式: the same projected layers, whose every vertex the caller marks as a dot, as the viewer shows
        /// them in that mode.
        /// </summary>
        public List<Layer3D> Get3DModelUdmBinForMarkPoint()
        {
            return Get3DModelUdmBin();
        }

        /// <summary>
        /// 从图纸获取投影数据
        /// </summary>
        /// <returns></returns>
        private List<List<List<PointF>>> get2DDataFromLayer(ref List<Color> colorList)
        {
            // Older conversion that reads layerList2D instead of the per-layer shape lists and
            // returns raw point lists per layer. layerList2D must be set, as the loop does not
            // check for null.
            List<List<List<PointF>>> returnData = new List<List<List<PointF>>>();
            colorList = new List<Color>();
            foreach (LorderiaLayer layer in this.layerList2D)
            {
                List<List<PointF>> curLayer = new List<List<PointF>>();
                foreach (LorderiaShape shape in layer.ShapeList)
                {
                    // With selection marking on, unselected shapes are left out but the layer
                    // entry still gets added.
                    if (!BSelectMark)
                    {
                        curLayer.Add(shape.Get2DdataTo3DModel());
                    }
                    else
                    {
                        if (shape.bSelect)
                        {
                            curLayer.Add(shape.Get2DdataTo3DModel());
                        }
                    }
                    
                }
                // The color comes from the layer object itself, one per layer, in the same order
                // as the returned data.
                colorList.Add(layer.ColorRGB);
                returnData.Add(curLayer);
            }
            return returnData;
        }

        /// <summary>
        /// 从图纸获取投影数据
        /// </summary>
        /// <returns></returns>
        private List<Layer3D> get2DDataFromLayerNew(ref List<Color> colorList)
        {
            // Builds one Layer3D per 2D layer from the shapes that allow marking, optionally only
            // the selected ones. Each shape is converted through shapeConvert, which also widens
            // the bounding-box fields.
            List<Layer3D> returnData = new List<Layer3D>();
            colorList = new List<Color>();
            // Without 2D data, both the result and the color list come back empty, and the
            // bounding box keeps its sentinel values.
            if (m_shapeList2D == null) return returnData;
            foreach (List<LorderiaShape> layerShapes in this.m_shapeList2D)
            {
                // A layer is added even when none of its shapes pass the filters, so index i in
                // this result, in colorList and in m_shapeList2D all refer to the same layer.
                Layer3D curLayer = new Layer3D();
                List<List<PointF>> plotData = new List<List<PointF>>();
                foreach (LorderiaShape shape in layerShapes)
                {
                    // Shapes with marking disabled are skipped before the selection test, so they
                    // are never projected.
                    if (!shape.EnableMarking) continue;
                    if (!BSelectMark)
                    {
                        curLayer.AddShape(shapeConvert(shape));
                    }
                    else
                    {
                        if (shape.bSelect)
                        {
                            curLayer.AddShape(shapeConvert(shape));
                        }
                    }

                }
                // 021 hands the layers over as ShapeList2D, one list of shapes per layer; each shape
                // carries its layer's color.
                colorList.Add(layerShapes.Count > 0 ? layerShapes[0].ColorRGB : Color.Empty);
                // An empty Layer3D still takes up its slot and keeps layer indexes aligned.
                returnData.Add(curLayer);
            }
            return returnData;
        }

        /// <summary>
        /// Turns one 2D shape into a ShapeDataOf3D with one Polyline3D per point list the shape
        /// reports. Points are densified for projection and get a Z from the projection floor or,
        /// in ShapeValueZ mode, from the shape. Null or empty point lists are skipped, so a shape
        /// with nothing to draw yields an empty result.
        /// </summary>
        private ShapeDataOf3D shapeConvert(LorderiaShape shape)
        {
            ShapeDataOf3D shapeData = new ShapeDataOf3D();
            // A shape may report several separate point lists, for example disjoint contours. Each
            // becomes its own polyline.
            List<List<LorderiaPoint>> shapePoints = shape.GetShapePoints();
            if (shapePoints != null && shapePoints.Count > 0)
            {
                foreach (List<LorderiaPoint> vertices in shapePoints)
                {
                    // Empty or null point lists are skipped before they reach the bounding box or
                    // the densifier.
                    if (vertices == null || vertices.Count <= 0)
                    {
                        continue;
                    }
                    // The bounding box uses the original vertices, before densifying. The
                    // densified points lie on the same segments, so the box is the same.
                    calShapeBoundary(vertices);
                    Polyline3D ploye = new Polyline3D();
                    List<LorderiaPoint> newPoints = new List<LorderiaPoint>();
                    // Line shapes keep only their own vertices and are not densified, so only
                    // their endpoints reach the projection.
                    if (shape.ShapeType == LorderiaShapeType.Line)
                    {
                        newPoints = vertices;
                    }
                    else
                    {
                        // A single-point list stays as it is. breakPolyline would return nothing
                        // for it, because it has no segments.
                        if (vertices.Count == 1)
                        {
                            newPoints = vertices;
                        }
                        else
                        {
                            newPoints = breakPolyline(vertices);
                        }

                    }
                    List<PointF3D> newVertices = new List<PointF3D>();
                    newVertices.Capacity = newPoints.Count;
                    foreach (LorderiaPoint pt in newPoints)
                    {
                        // Each point starts at the projection's minimum Z, which the projection
                        // step then adjusts.
                        var tmppoint = new PointF3D(pt.X, pt.Y, projection.ZMinValue);
                        // In ShapeValueZ mode the shape's own Z replaces the projection floor, and
                        // getProjectDataFromModel then skips projection entirely.
                        if (this.projectionType == ProjectionStyle.ShapeValueZ)
                        {
                            tmppoint.Z = shape.ZValue;
                        }
                        newVertices.Add(tmppoint);
                    }

                    ploye.Vertices = newVertices;
                    shapeData.AddPolyline(ploye);
                }
            }
            return shapeData;
        }

        /// <summary>
        /// Widens the shared boundary fields to cover every vertex. A null list is ignored.
        /// </summary>
        private void calShapeBoundary(List<LorderiaPoint> vertices)
        {
            if (vertices == null) return;
            foreach (LorderiaPoint pt in vertices)
            {
                leftBoundry = Math.Min(leftBoundry, pt.X);
                rightBoundry = Math.Max(rightBoundry, pt.X);
                bottomBoundry = Math.Min(bottomBoundry, pt.Y);
                topBoundry = Math.Max(topBoundry, pt.Y);
            }
        }

        /// <summary>
        /// Densifies a polyline segment by segment. The end point is added only after the last
        /// segment, so each shared vertex appears once. Example with A, B, C: segment AB gives
        /// points from A up to just before B, and segment BC gives points from B up to just before
        /// C, plus C.
        /// </summary>
        private List<LorderiaPoint> breakPolyline(List<LorderiaPoint> polyline)
        {
            List<LorderiaPoint> returnData = new List<LorderiaPoint>();
            for (int i = 0; i < polyline.Count-1; i++)
            {
                List<LorderiaPoint> data = new List<LorderiaPoint>();
                // True only for the last segment, which is the one that adds the polyline's end
                // point.
                if (i + 1 == polyline.Count - 1)
                {
                    data = LineToPointList(polyline[i], polyline[i + 1], true);
                }
                else
                {
                    data = LineToPointList(polyline[i], polyline[i + 1], false);
                }
                returnData.AddRange(data);
            }
            return returnData;
        }

        /// <summary>
        /// Splits one segment into pointCount = floor(length / m_3DStep) + 1 evenly spaced points,
        /// starting at startPoint and ending before endPoint. For example, a length of 10 with a
        /// step of 3 gives pointCount 4 and a spacing of 2.5, so the points sit at 0, 2.5, 5 and 7.5 along
        /// the segment. The end point is added only when bEnd is true.
        /// </summary>
        private List<LorderiaPoint> LineToPointList(LorderiaPoint startPoint, LorderiaPoint endPoint, bool bEnd)
        {
            // The step length comes from the same 3D step setting that processSliceData uses for
            // densifying.
            double step = GlobalManager.HM_GlobalData._SystemParam.m_3DStep;
            List<LorderiaPoint> result = new List<LorderiaPoint>();
            // Euclidean length of the segment in the XY plane.
            double dxy = Math.Sqrt((Math.Pow(startPoint.X - endPoint.X, 2) + Math.Pow(startPoint.Y - endPoint.Y, 2)));
            int pointCount = (int)(dxy / step) + 1;
            // A segment with almost no X change is walked along Y instead, so the slope k below is
            // never computed with a near-zero divisor. A zero-length segment takes this branch,
            // gets pointCount 1 and yields only the start point.
            if (Math.Abs(startPoint.X - endPoint.X) < 0.00001)
            {
                step = (endPoint.Y - startPoint.Y) / pointCount;
                for (int i = 0; i < pointCount; i++)
                {
                    LorderiaPoint pt = new LorderiaPoint();
                    pt.X = startPoint.X;
                    pt.Y = (float)(startPoint.Y + i * step);
                    result.Add(pt);
                }
            }
            else
            {
                // In the general case the points step evenly in X and Y comes from the line
                // equation y = kx + b. Example: (0, 0) to (4, 2) with step 1 gives length 4.47,
                // pointCount 5, X step 0.8 and k 0.5, so the points are (0, 0), (0.8, 0.4), (1.6,
                // 0.8), (2.4, 1.2), (3.2, 1.6).
                step = (endPoint.X - startPoint.X) / pointCount;
                // The near-vertical test above keeps this divisor away from zero.
                double k = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
                double b = startPoint.Y - k * startPoint.X;
                for (int i = 0; i < pointCount; i++)
                {
                    LorderiaPoint pt = new LorderiaPoint();
                    pt.X = (float)(startPoint.X + i * step);
                    pt.Y = (float)(pt.X * k + b);
                    result.Add(pt);
                }
            }
            // The end point is added as a new LorderiaPoint, a separate object from the caller's
            // vertex.
            if (bEnd)
            {
                result.Add(new LorderiaPoint(endPoint.X, endPoint.Y));
            }
            return result;
        }

        #endregion

        #region 模型修改及变换

        /// <summary>
        /// Opens the transform dialog modelessly with the current model's values and the 2D-follow
        /// flag. The dialog receives this control, and transformApply takes the dialog as its
        /// argument to apply the result.
        /// </summary>
        private void ToolStripMenuItem_ModelChange_Click(object sender, EventArgs e)
        {

            _3DTransformation2 dialog = new _3DTransformation2(this);
            // The dialog starts from this control's flag, and transformApply copies the dialog's
            // value back.
            dialog.B2dDataChange = this.b2dDataChange;
            dialog.SetTransFormationValue(globalData.m_currentModelShape);
            dialog.Show();
        }

        /// <summary>
        /// Applies a finished transform: takes the 2D-follow flag from the dialog, refreshes the
        /// current model, moves the selected 2D shapes if the flag is set, re-slices, recomputes
        /// vertex values, puts the model back into the list by ShapeID, then rebuilds grid and
        /// projection, repaints and records an undo entry.
        /// </summary>
        public void transformApply(_3DTransformation2 transformation)
        {
            // The flag is taken before the early return, so it is updated even when nothing else
            // happens.
            this.b2dDataChange = transformation.B2dDataChange;
            // Without a current model or its triangle indexes, nothing is changed and no undo
            // entry is recorded.
            if (globalData.m_currentModelShape == null || globalData.m_currentModelShape.IndexList == null)
            {
                return;
            }
            globalData.m_currentModelShape.RefreshData();
            globalData.b2dDataChange = this.b2dDataChange;
            // The 2D shapes are moved before slicing, so vector slicing already sees them in their
            // new place.
            dataChange();
            generateSliceData(globalData.m_currentModelShape, m_shapeList2D);
            globalData.m_currentModelShape.CalVertexValue();

            // Every list entry with the same ShapeID is replaced, not only the first.
            for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
            {
                if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                {
                    globalData.m_modelShapeList[i] = globalData.m_currentModelShape;
                }
            }
            
            viewer.ShapeList = globalData.m_modelShapeList;
            // Geometry changed, so the grid must be rebuilt before projecting.
            refreshProjectGrid();
            getProjectDataFromModel();
            viewer.Invalidate(true);
            // The snapshot is taken after all updates, so undo returns to this state.
            AddAction(new ActionAttributeChange());
        }

        /// <summary>
        /// Moves the selected 2D shapes with the current model when the follow flag is on: a pan by
        /// the model's OffsetRel, then, for Z-axis rotation only, a rotation by AngleRel.Z around
        /// the model's Offset. Each edit is wrapped in Edit_Start and Edit_End, and the shape's 3D
        /// data is refreshed afterwards.
        /// </summary>
        private void dataChange()
        {
            if (!b2dDataChange || globalData.m_currentModelShape == null) return;
            for (int i = 0; i < ShapeList2D.Count; i++)
            {
                for (int j = 0; j < ShapeList2D[i].Count; j++)
                {
                    // Only selected shapes follow the model. Unselected shapes stay where they
                    // were.
                    if (ShapeList2D[i][j].bSelect)
                    {
                        ShapeList2D[i][j].Edit_Start();
                        ShapeList2D[i][j].Edit_DoPan(globalData.m_currentModelShape.OffsetRel.X, globalData.m_currentModelShape.OffsetRel.Y);
                        ShapeList2D[i][j].Edit_End();
                        // Rotation about other axes cannot be shown in the 2D drawing, so only the
                        // Z-axis case rotates the shapes.
                        if (globalData.m_currentModelShape.RoateType == AxleType.ZAxle)
                        {
                            ShapeList2D[i][j].Edit_Start();
                            ShapeList2D[i][j].Edit_DoRotate(new PointVal_t(globalData.m_currentModelShape.Offset.X, globalData.m_currentModelShape.Offset.Y), globalData.m_currentModelShape.AngleRel.Z);
                            ShapeList2D[i][j].Edit_End();
                        }
                        ShapeList2D[i][j].RefreshDataFor3D();
                    }
                }
                // The bounds are refreshed through the first shape of each non-empty layer.
                if (ShapeList2D[i].Count > 0)
                {
                    ShapeList2D[i][0].RefreshBound();
                }
            }
        }

        /// <summary>
        /// Variant with explicit values: it pans by the Offset argument and rotates around the
        /// OffsetRel argument by AngleRel.Z. The rotation still depends on the current model's axis
        /// type.
        /// </summary>
        private void dataChange(bool b2dDataChange, Vector Offset, Vector OffsetRel, Vector AngleRel)
        {
            if (!b2dDataChange || globalData.m_currentModelShape == null) return;
            for (int i = 0; i < ShapeList2D.Count; i++)
            {
                for (int j = 0; j < ShapeList2D[i].Count; j++)
                {
                    if (ShapeList2D[i][j].bSelect)
                    {
                        ShapeList2D[i][j].Edit_Start();
                        // The pan here uses Offset, whereas the parameterless version pans by the
                        // model's OffsetRel.
                        ShapeList2D[i][j].Edit_DoPan(Offset.X, Offset.Y);
                        ShapeList2D[i][j].Edit_End();
                        if (globalData.m_currentModelShape.RoateType == AxleType.ZAxle)
                        {
                            ShapeList2D[i][j].Edit_Start();
                            ShapeList2D[i][j].Edit_DoRotate(new PointVal_t(OffsetRel.X, OffsetRel.Y), AngleRel.Z);
                            ShapeList2D[i][j].Edit_End();
                            ShapeList2D[i][j].RefreshDataFor3D();
                        }
                        ShapeList2D[i][j].RefreshDataFor3D();
                    }
                }
                if (ShapeList2D[i].Count > 0)
                {
                    ShapeList2D[i][0].RefreshBound();
                }
            }
        }

        /// <summary>
        /// Applies the model's own pan and rotation to every 2D shape the model carries, selected
        /// or not, and always rotates, whatever the axis type.
        /// </summary>
        private void dataChange(LorderiaShape3D modelShape)
        {
            for (int i = 0; i < modelShape.ShapeList2D.Count; i++)
            {
                for (int j = 0; j < modelShape.ShapeList2D[i].Count; j++)
                {
                    modelShape.ShapeList2D[i][j].Edit_Start();
                    modelShape.ShapeList2D[i][j].Edit_DoPan(modelShape.OffsetRel.X, modelShape.OffsetRel.Y);
                    modelShape.ShapeList2D[i][j].Edit_End();
                    modelShape.ShapeList2D[i][j].Edit_Start();
                    modelShape.ShapeList2D[i][j].Edit_DoRotate(new PointVal_t(modelShape.Offset.X, modelShape.Offset.Y), modelShape.AngleRel.Z);
                    modelShape.ShapeList2D[i][j].Edit_End();
                    modelShape.ShapeList2D[i][j].RefreshDataFor3D();
                }
                if (ShapeList2D[i].Count > 0)
                {
                    ShapeList2D[i][0].RefreshBound();
                }
            }
        }

        /// <summary>
        /// Keyboard shortcuts: X, Y and Z (plus Shift) pick axis views, Delete and Ctrl+Delete
        /// remove models, Tab and Shift+Tab cycle the current model, Ctrl+Z and Ctrl+Y undo and
        /// redo, and the arrow keys pan the selected 2D shapes by the trimming step.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.X:
                    {
                        viewer.SetCamera(new Vector(1, 0, 0), new Vector(0, 0, 1), -1);
                        break;
                    }
                case Keys.Y:
                    {
                        viewer.SetCamera(new Vector(0, 1, 0), new Vector(0, 0, 1), -1);
                        break;
                    }
                case Keys.Z:
                    {
                        viewer.SetCamera(new Vector(0, 0, 1), new Vector(0, 1, 0), -1);
                        break;
                    }
                // Three keys share one oblique view looking along (1, -1, 1).
                case Keys.D1:
                case Keys.R:
                case Keys.OemSemicolon:
                    {
                        viewer.SetCamera(new Vector(1, -1, 1), new Vector(-1, 1, 2), -1);
                        break;
                    }
                case Keys.X | Keys.Shift:
                    {
                        viewer.SetCamera(new Vector(-1, 0, 0), new Vector(0, 0, 1), -1);
                        break;
                    }
                case Keys.Y | Keys.Shift:
                    {
                        viewer.SetCamera(new Vector(0, -1, 0), new Vector(0, 0, 1), -1);
                        break;
                    }
                case Keys.Z | Keys.Shift:
                    {
                        viewer.SetCamera(new Vector(0, 0, -1), new Vector(0, -1, 0), -1);
                        break;
                    }
                case Keys.Delete:
                    {
                        DeleteCurrentModel();
                        break;
                    }
                case Keys.Control | Keys.Delete:
                    {
                        DeleteAllModel();
                        break;
                    }
                case Keys.Tab:
                    {
                        ModelChange(true);
                        break;
                    }
                case Keys.Tab | Keys.Shift:
                    {
                        ModelChange(false);
                        break;
                    }
                case Keys.Control | Keys.Z:
                    {
                        Undo();
                        break;
                    }
                case Keys.Control | Keys.Y:
                    {
                        Redo();
                        break;
                    }
                // Arrow keys move 2D shapes only, not the model. Up is positive Y, matching the
                // model coordinates.
                case Keys.Left:
                    {
                        doPanModel(new PointF(-GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep, 0));
                        break;
                    }
                case Keys.Right:
                    {
                        doPanModel(new PointF(GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep, 0));
                        break;
                    }
                case Keys.Up:
                    {
                        doPanModel(new PointF(0, GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep));
                        break;
                    }
                case Keys.Down:
                    {
                        doPanModel(new PointF(0, -GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep));
                        break;
                    }
            }
            // The base result is returned after the switch, so the handled keys are not reported
            // as consumed here and still reach the focused control.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Captures the current state object before redo, so ApplyActionData can tell whether the
        /// manager actually moved.
        /// </summary>
        private void Redo()
        {
            // This reference is compared, not the content, to detect that nothing changed.
            GlobalData3D data = manager3D.GetGlobalModel();
            manager3D.EditRedo();
            ApplyActionData(data);
        }

        /// <summary>
        /// Same pattern as Redo: capture, step back, then apply only if the state object changed.
        /// </summary>
        private void Undo()
        {
            GlobalData3D data = manager3D.GetGlobalModel();
            manager3D.EditUndo();
            ApplyActionData(data);
        }

        /// <summary>
        /// Shows the models of the state that undo or redo went to; nothing changes when the manager stayed where
        /// it was.
        /// </summary>
        private void ApplyActionData(GlobalData3D before)
        {
            GlobalData3D data = manager3D.GetGlobalModel();
            // Reference equality: if undo or redo had nowhere to go, the manager returns the same
            // object and nothing is redrawn.
            if (data == before)
            {
                return;
            }
            // A clone is used, so later edits do not alter the state stored in the history. The
            // viewer is then given that new object.
            globalData = data.Clone();
            viewer.GetGlobalData(globalData);
            viewer.ShapeList = globalData.m_modelShapeList;
            refreshProjectGrid();
            getProjectDataFromModel();
            viewer.Invalidate(true);
        }

        /// <summary>
        /// Records the models as they are now, for undo.
        /// </summary>
        private void AddAction(ActionBase3D action)
        {
            // The clone is taken when this is called, so callers must call it after the change is
            // fully applied, as every caller in this control does.
            action.SetGlobalData(globalData.Clone());
            action.SetView(viewer);
            manager3D.AddAction(action);
        }

        /// <summary>
        /// Makes the next or previous model current by ShapeID, wrapping at both ends, and recolors
        /// all models so only the new current one is highlighted. Example with three models: next
        /// from index 2 goes to 0, previous from 0 goes to 2. A history entry is recorded and the
        /// projection recomputed without rebuilding the grid, as no geometry changed.
        /// </summary>
        private void ModelChange(bool isNext)
        {
            if (globalData.m_currentModelShape == null)
            {
                return;
            }
            // Every model gets the non-current colors first. If the current model is not found
            // below, none stays highlighted.
            for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
            {
                globalData.m_modelShapeList[i].Colors = Color.Cyan;
                globalData.m_modelShapeList[i].sliceProperty.sliceColor = Color.DimGray;
            }
            if (isNext)
            {
                for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
                {
                    if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                    {
                        // The last model wraps around to the first.
                        if (i < globalData.m_modelShapeList.Count - 1)
                        {
                            globalData.m_currentModelShape = globalData.m_modelShapeList[i + 1];
                            globalData.m_modelShapeList[i + 1].Colors = GlobalManager.HM_GlobalData._SystemParam.Cur3DShapeColor;
                            globalData.m_modelShapeList[i + 1].sliceProperty.sliceColor = Color.Blue;
                            break;
                        }
                        else
                        {
                            globalData.m_currentModelShape = globalData.m_modelShapeList[0];
                            globalData.m_modelShapeList[0].Colors = GlobalManager.HM_GlobalData._SystemParam.Cur3DShapeColor;
                            globalData.m_modelShapeList[0].sliceProperty.sliceColor = Color.Blue;
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
                {
                    if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                    {
                        // The first model wraps around to the last.
                        if (i == 0)
                        {
                            globalData.m_currentModelShape = globalData.m_modelShapeList[globalData.m_modelShapeList.Count - 1];
                            globalData.m_modelShapeList[globalData.m_modelShapeList.Count - 1].Colors = GlobalManager.HM_GlobalData._SystemParam.Cur3DShapeColor;
                            globalData.m_modelShapeList[globalData.m_modelShapeList.Count - 1].sliceProperty.sliceColor = Color.Blue;
                            break;
                        }
                        else
                        {
                            globalData.m_currentModelShape = globalData.m_modelShapeList[i - 1];
                            globalData.m_modelShapeList[i - 1].Colors = GlobalManager.HM_GlobalData._SystemParam.Cur3DShapeColor;
                            globalData.m_modelShapeList[i - 1].sliceProperty.sliceColor = Color.Blue;
                            break;
                        }
                    }
                }
            }
            // The snapshot has its 2D-follow flag cleared, so this entry carries no 2D movement.
            GlobalData3D data = globalData.Clone();
            data.b2dDataChange = false;
            ActionBase3D action = new ActionModelChange();
            action.SetGlobalData(data);
            manager3D.AddAction(action);
            // The manager receives the snapshot as its reference state, which the undo and redo
            // comparison uses later.
            manager3D.GetGlobalData(data);
            viewer.ShapeList = globalData.m_modelShapeList;
            // Only the projection is recomputed. The grid stays, as the models themselves did not
            // move.
            getProjectDataFromModel();
            viewer.Invalidate(true);
        }

        /// <summary>
        /// Removes the current model, makes the first remaining model current and highlighted, then
        /// rebuilds grid and projection and records an undo entry. Without a current model or with
        /// an empty list it does nothing.
        /// </summary>
        private void DeleteShapeModel()
        {
            // Stays 0 when no ShapeID matches, and RemoveAt then uses that index.
            int index = 0;
            if (globalData.m_currentModelShape == null || globalData.m_modelShapeList.Count == 0)
            {
                return;
            }
            // Models drawn by the viewer are dropped before the list changes, and the updated list
            // is handed back below.
            viewer.ClearModels();
            for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
            {
                if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                {
                    index = i;
                    break;
                }
            }
            // Other models keep their colors. Only the new current one at index 0 is recolored
            // below.
            globalData.m_modelShapeList.RemoveAt(index);
            // With no models left, the current model becomes null, and later handlers check for
            // that.
            if (globalData.m_modelShapeList.Count > 0)
            {
                globalData.m_modelShapeList[0].Colors = GlobalManager.HM_GlobalData._SystemParam.Cur3DShapeColor;
                globalData.m_modelShapeList[0].sliceProperty.sliceColor = Color.Blue;
                globalData.m_currentModelShape = globalData.m_modelShapeList[0];
            }
            else
            {
                globalData.m_currentModelShape = null;
            }
            viewer.ShapeList = globalData.m_modelShapeList;
            refreshProjectGrid();
            getProjectDataFromModel();
            viewer.Invalidate(true);
            AddAction(new ActionDelete());
        }

        /// <summary>
        /// Pans only the selected 2D shapes by the given offset, then projects again. The grid is
        /// not rebuilt, and no undo entry is recorded.
        /// </summary>
        private void doPanModel(PointF offsetPoint)
        {
            for (int i = 0; i < ShapeList2D.Count; i++)
            {
                for (int j = 0; j < ShapeList2D[i].Count; j++)
                {
                    // Each pan is wrapped in Edit_Start and Edit_End, followed by a refresh of the
                    // shape's 3D data so the projection uses the new position.
                    if (ShapeList2D[i][j].bSelect)
                    {
                        ShapeList2D[i][j].Edit_Start();
                        ShapeList2D[i][j].Edit_DoPan(offsetPoint.X, offsetPoint.Y);
                        ShapeList2D[i][j].Edit_End();
                        ShapeList2D[i][j].RefreshDataFor3D();
                    }
                }
            }
            // The models did not move, so the existing grid is reused.
            getProjectDataFromModel();
            viewer.Invalidate(true);
        }

        /// <summary>
        /// Moves the current model by a 3D offset: every vertex and the model's Offset are shifted,
        /// and the moved copy becomes current. The current model must not be null, which modelMove
        /// checks. Example: offset (0, 0, -5) moves a vertex at Z 5 down to 0.
        /// </summary>
        private void doMoveModel(PointF3D offset)
        {
            int index = 0;
            // The edit is made on a clone, and the original list entry is removed below.
            LorderiaShape3D shape = globalData.m_currentModelShape.Clone();
            for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
            {
                if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                {
                    index = i;
                    break;
                }
            }
            // The moved model is appended at the end, so its position in the list changes after
            // every move.
            globalData.m_modelShapeList.RemoveAt(index);
            // Points are read, changed and written back by index, so each slot ends up holding the
            // shifted point.
            for (int i = 0; i < shape.GlobalPoints3D.Count; i++)
            {
                PointF3D newP = shape.GlobalPoints3D[i];
                newP.X += offset.X;
                newP.Y += offset.Y;
                newP.Z += offset.Z;
                shape.GlobalPoints3D[i] = newP;
            }
            shape.Offset.X += offset.X;
            shape.Offset.Y += offset.Y;
            shape.Offset.Z += offset.Z;
            // A second clone becomes the current model and is the object that goes into the list.
            globalData.m_currentModelShape = shape.Clone();
            globalData.m_modelShapeList.Add(globalData.m_currentModelShape);
            globalData.m_currentModelShape.CalVertexValue();


            // Slices are recomputed at the new height.
            generateSliceData(globalData.m_currentModelShape, m_shapeList2D);

            // The loop finds the appended entry by ShapeID and writes back the same object.
            for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
            {
                if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                {
                    globalData.m_modelShapeList[i] = globalData.m_currentModelShape;
                }
            }
            viewer.ShapeList = globalData.m_modelShapeList;
            refreshProjectGrid();
            getProjectDataFromModel();
            viewer.Invalidate(true);
        }

        #endregion

        #region 模型显示样式切换

        /// <summary>
        /// Each display-mode handler sets the mode and then derives all five checkmarks from the
        /// mode the viewer reports, so the menu shows whatever the viewer actually accepted.
        /// </summary>
        private void SolidToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.DisplayMode = Viewer.PolygonDisplayMode.Solid;
                // Checkmarks are read back from viewer.DisplayMode, not from the clicked item.
                SolidToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Solid;
                WireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Wireframe;
                PointToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Point;
                SolidWireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.SolidWireframe;
                ToolStripMenuItem_NoDisplay.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.NoDisplay;
                viewer.Invalidate();
            }
            catch (Exception exception)
            {
                UserControl3D.ShowException(exception);
            }
        }

        private void WireframeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.DisplayMode = Viewer.PolygonDisplayMode.Wireframe;
                SolidToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Solid;
                WireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Wireframe;
                PointToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Point;
                SolidWireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.SolidWireframe;
                ToolStripMenuItem_NoDisplay.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.NoDisplay;

                viewer.Invalidate();
            }
            catch (Exception exception)
            {
                UserControl3D.ShowException(exception);
            }
        }

        private void PointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.DisplayMode = Viewer.PolygonDisplayMode.Point;
                SolidToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Solid;
                WireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Wireframe;
                PointToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Point;
                SolidWireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.SolidWireframe;
                ToolStripMenuItem_NoDisplay.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.NoDisplay;
                viewer.Invalidate();
            }
            catch (Exception exception)
            {
                UserControl3D.ShowException(exception);
            }
        }

        private void SolidWireframeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                viewer.DisplayMode = Viewer.PolygonDisplayMode.SolidWireframe;
                SolidToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Solid;
                WireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Wireframe;
                PointToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Point;
                SolidWireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.SolidWireframe;
                ToolStripMenuItem_NoDisplay.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.NoDisplay;
                viewer.Invalidate();
            }
            catch (Exception exception)
            {
                UserControl3D.ShowException(exception);
            }
        }

        /// <summary>
        /// Same checkmark sync as the other modes, but without an exception handler.
        /// </summary>
        private void ToolStripMenuItem_NoDisplay_Click(object sender, EventArgs e)
        {
            viewer.DisplayMode = Viewer.PolygonDisplayMode.NoDisplay;
            SolidToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Solid;
            WireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Wireframe;
            PointToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.Point;
            SolidWireframeToolStripMenuItem.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.SolidWireframe;
            ToolStripMenuItem_NoDisplay.Checked = viewer.DisplayMode == Viewer.PolygonDisplayMode.NoDisplay;
            viewer.Invalidate();
        }
        #endregion

        #region 模型切片处理

        /// <summary>
        /// Pattern list of the current model. A current model is required, since none is checked
        /// here.
        /// </summary>
        public List<HatchPattern> GetPattern()
        {
            return globalData.m_currentModelShape.sliceProperty.PatternList;
        }

        /// <summary>
        /// Opens the slice settings for the current model with the core's layers. On OK it makes a
        /// new slice engine, copies each setting into the model's slice property, re-slices and
        /// hands the updated list to the viewer. A memory-cleanup call runs in every case.
        /// </summary>
        private void ToolStripMenuItem_SliceSetting_Click(object sender, EventArgs e)
        {

            try
            {
                // Without models the handler shows a message and stops before the dialog opens.
                if (globalData.m_modelShapeList == null || globalData.m_modelShapeList.Count == 0)
                {
                    MessageBox.Show(TDResource._2);
                    return;
                }
                // The dialog reads the current model's property and the core layer list. Both must
                // exist, as neither is checked here.
                SliceSetting dialog = new SliceSetting(globalData.m_currentModelShape.sliceProperty, m_core.Get_Layers());

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A new engine replaces any earlier one, so slices from the previous engine
                    // are not reused.
                    TD = new ThreeDPrint();
                    globalData.m_currentModelShape.sliceProperty.sliceNum = dialog.SliceNum;
                    globalData.m_currentModelShape.sliceProperty.sliceHeight = dialog.SliceHeight;
                    globalData.m_currentModelShape.sliceProperty.sliceType = dialog.sliceType;
                    globalData.m_currentModelShape.sliceProperty.selectFlag = dialog.selectFlag;
                    globalData.m_currentModelShape.sliceProperty.sliceSort = (int)dialog.sliceSort;
                    globalData.m_currentModelShape.sliceProperty.PatternList = dialog.PatternList;
                    globalData.m_currentModelShape.sliceProperty.sliceEnable = dialog.SliceEnable;
                    globalData.m_currentModelShape.sliceProperty.layerName = dialog.layerName;
                    globalData.m_currentModelShape.sliceProperty.hatchLayerName = dialog.hatchLayerName;
                    // The control's 2D-follow flag is copied into the shared data along with the
                    // settings.
                    globalData.b2dDataChange = b2dDataChange;
                    globalData.m_currentModelShape.sliceProperty.lastHeight = dialog.m_LastHeight;
                    globalData.m_currentModelShape.sliceProperty.sliceModel = dialog.m_SliceModel;
                    globalData.m_currentModelShape.sliceProperty.bHatchEnable = dialog.bHatchEnable;
                    globalData.m_currentModelShape.sliceProperty.bEdgeEnable = dialog.bEdgeEnable;
                    globalData.m_currentModelShape.sliceProperty.hatchAngleIncre = dialog.m_hatchAngleIncre;
                    // Slicing reads all the values just copied, so it has to come after every
                    // assignment above.
                    generateSliceData(globalData.m_currentModelShape, m_shapeList2D);
                    for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
                    {
                        if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                        {
                            globalData.m_modelShapeList[i] = globalData.m_currentModelShape;
                        }
                    }

                    // Only the view is refreshed. Projected layers are not recomputed here.
                    viewer.ShapeList = globalData.m_modelShapeList;
                    viewer.Invalidate(true);
                }
            }
            catch (OutOfMemoryException)
            {
                MessageBox.Show("系统内存不足,无法执行此功能！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The cleanup runs after success, after errors and after cancel alike.
                GlobalManager.GC_Collect.ClearMemory();
            }
        }

        /// <summary>
        /// After confirmation, empties the current model's slices, resets its slice settings and
        /// projects again.
        /// </summary>
        private void ToolStripMenuItem_DelSlice_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(TDResource._3, TDResource._4, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                if (globalData.m_currentModelShape != null)
                {
                    // A new empty list replaces the old slices rather than clearing them.
                    globalData.m_currentModelShape.SliceLayers = new List<Layer3D>();
                    globalData.m_currentModelShape.sliceProperty.Init();
                    for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
                    {
                        if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                        {
                            globalData.m_modelShapeList[i] = globalData.m_currentModelShape;
                        }
                    }
                    viewer.ShapeList = globalData.m_modelShapeList;
                    // Projection is recomputed without a grid rebuild, as the model geometry is
                    // unchanged.
                    getProjectDataFromModel();
                    viewer.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Slices one model into layers with the shared ThreeDPrint engine and then post-processes
        /// them into the model's SliceLayers. The engine's raw layers are cleared at the start, and
        /// the method returns early without error when slicing is off or the model is null. Memory
        /// errors free both layer lists, and other errors are shown in a message box.
        /// </summary>
        private void generateSliceData(LorderiaShape3D modelShape, List<List<LorderiaShape>> shapeList2D)
        {
            long start = DateTime.Now.Ticks;
            try
            {
                // The engine is created on demand, so callers can rely on it being set after this
                // line.
                if (TD == null)
                {
                    TD = new ThreeDPrint();
                }
                // The raw layers are cleared before the early returns, so a disabled model leaves
                // the engine empty while its own SliceLayers stay as they were.
                TD.SliceLayers = new List<Layer3D>();
                GC.Collect();
                // Slicing disabled or no model: the model's previous slices are kept.
                if (modelShape == null || !modelShape.sliceProperty.sliceEnable)
                {
                    return;
                }
                // A flat model cannot be sliced. The user is warned and nothing changes.
                if (modelShape.model_Height == 0)
                {
                    MessageBox.Show("分层失败！该模型无法分层！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The engine's data scale follows the model height: up to 1 gives 1000, above 1 up
                // to 10 gives 100, and anything taller gives 1. Example: height 0.5 gives 1000,
                // height 5 gives 100, height 25 gives 1.
                if (modelShape.model_Height <= 1)
                {
                    TD.dataScale = 1000;
                }
                else if (modelShape.model_Height > 1 && modelShape.model_Height <= 10)
                {
                    TD.dataScale = 100;
                }
                else
                {
                    TD.dataScale = 1;
                }
                TD.SliceLayers = new List<Layer3D>();
                modelShape.SliceLayers = new List<Layer3D>();
                GC.Collect();
                int[] indexList;
                List<PointF3D> modelPointList;
                // The mesh data for solid slicing includes relief boundary points appended by
                // getReliefData. Vector slicing below works from the model's own points instead.
                getReliefData(modelShape, out indexList,out modelPointList);

                // selectFlag 0 slices by layer count (sliceNum). Otherwise the slices follow a
                // height: either a fixed sliceHeight or, when sliceModel is not 0, the variable
                // variants that read the whole slice property.
                if (modelShape.sliceProperty.selectFlag == 0)
                {
                    if (modelShape.sliceProperty.sliceType == 0)
                    {
                        TD.SliceSolid(indexList, modelPointList, modelShape.sliceProperty.sliceNum);
                    }
                    else
                    {
                        TD.SliceVectorShape(modelShape.GlobalPoints3D, shapeList2D, modelShape.sliceProperty.sliceNum);
                    }
                }
                else
                {
                    // sliceType 0 slices the solid mesh. Any other value slices the 2D vector
                    // shapes over the model's points.
                    if (modelShape.sliceProperty.sliceType == 0)
                    {
                        if (modelShape.sliceProperty.sliceModel == 0)
                        {
                            TD.SliceSolid(indexList, modelPointList, (double)modelShape.sliceProperty.sliceHeight);
                        }
                        else
                        {
                            TD.SliceOutLine_Change(indexList, modelPointList, modelShape.sliceProperty);
                        }
                    }
                    else
                    {
                        if (modelShape.sliceProperty.sliceModel == 0)
                        {
                            TD.SliceVectorShape(modelShape.GlobalPoints3D, shapeList2D, modelShape.sliceProperty.sliceHeight);
                        }
                        else
                        {
                            TD.SliceVectorShape_Change(modelShape.GlobalPoints3D, shapeList2D, modelShape.sliceProperty);
                        }
                    }
                }
                // sliceSort 1 reverses the order of the raw layers before post-processing, so the
                // final layers come out in reverse.
                if (modelShape.sliceProperty.sliceSort == 1)
                {
                    TD.SliceLayers.Reverse();
                }
                // Post-processing moves the results into the model and empties the engine's raw
                // layers.
                processSliceData(modelShape);
                long end = DateTime.Now.Ticks;
            }
            catch (OutOfMemoryException)
            {
                // On running out of memory, both the model's slices and the engine's raw layers
                // are released, so no half-built result remains.
                MessageBox.Show("分层失败！系统内存不足，无法执行分层！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (modelShape.SliceLayers != null && modelShape.SliceLayers.Count > 0)
                {
                    foreach (Layer3D layer in modelShape.SliceLayers)
                    {
                        layer.ResourceDestory();
                    }
                    modelShape.SliceLayers.Clear();
                }
                if (TD.SliceLayers != null && TD.SliceLayers.Count > 0)
                {
                    foreach (Layer3D layer in TD.SliceLayers)
                    {
                        layer.ResourceDestory();
                    }
                    TD.SliceLayers.Clear();
                }
                GlobalManager.GC_Collect.ClearMemory();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }        
        }

        /// <summary>
        /// Builds the mesh that solid slicing uses: a copy of the model points with the relief
        /// boundary points appended, and the index list extended by one index per appended point.
        /// The model's own lists stay unchanged.
        /// </summary>
        private void getReliefData(LorderiaShape3D modelShape,out int[] indexList,out List<PointF3D> modelPointList)
        {
            // The relief boundary points come from the model itself.
            List<PointF3D> relief = modelShape.GetReliefBoundaryData();

            indexList = modelShape.IndexList;
            modelPointList = new List<PointF3D>();
            for (int i = 0; i < modelShape.GlobalPoints3D.Count; i++)
            {
                modelPointList.Add(modelShape.GlobalPoints3D[i]);
            }
            // Example: 100 model points, 300 indexes and 6 relief points give 306 indexes, where
            // entries 300 to 305 hold point indexes 100 to 105, and 106 points in total.
            int[] tmpIndex = new int[indexList.Length + relief.Count];
            for (int i = 0; i < indexList.Length; i++)
            {
                tmpIndex[i] = indexList[i];
            }
            for (int i = 0; i < relief.Count; i++)
            {
                // modelPointList.Count is still the model's point count here, because the relief
                // points are appended only afterwards.
                tmpIndex[indexList.Length + i] = modelPointList.Count + i;
            }
            indexList = tmpIndex;
            modelPointList.AddRange(relief);
        }


        /// <summary>
        /// Turns the engine's raw slice layers into the model's final layers: optional edge
        /// polylines, optional hatch lines whose angle grows by hatchAngleIncre with each hatched
        /// layer, then, unless the f-theta option is on, densification of every polyline at the 3D
        /// step. Empty raw layers are dropped, and the raw layers are released at the end.
        /// </summary>
        private void processSliceData(LorderiaShape3D modelShape)
        {
            // Only layers with polylines are added, so actSliceNum can be smaller than the number
            // of raw layers.
            List<Layer3D> newLayer = new List<Layer3D>();


            List<Layer3D> readLayerData = TD.SliceLayers;//切片原始图层数据
            // The angle advances only on layers that actually get hatched. Example: an increment
            // of 15 gives 0, 15, 30 and so on across the hatched layers.
            float hatchAngle = 0f;

            foreach (Layer3D layer in readLayerData)
            {
                List<Polyline3D> polylineList = layer.PolylineList;

                // Raw layers without polylines are skipped and produce no output layer.
                if (polylineList == null || polylineList.Count == 0)
                {
                    continue;
                }
                Layer3D newLayer3d = new Layer3D();
                // With edges off, a layer can hold hatch lines only, or nothing.
                if (modelShape.sliceProperty.bEdgeEnable)
                {
                    newLayer3d.AddPolyline(polylineList);
                }

                if (modelShape.sliceProperty.bHatchEnable)
                {
                    if (modelShape.sliceProperty.PatternList != null && modelShape.sliceProperty.PatternList.Count > 0)
                    {
                        // The hatch lines take the Z of the first vertex in the layer, so all of a
                        // layer's hatching lies in one plane.
                        float zValue = polylineList[0].Vertices[0].Z;
                        // Patterns are cloned with the angle added, so the model's stored patterns
                        // keep their original angles.
                        List<HatchPattern> hatchList = refreshHatchList(modelShape.sliceProperty.PatternList, hatchAngle);
                        List<PointF> pointlist = new List<PointF>();
                        DrataTix.HM_Logo plotObject = conventToPlt(layer);
                        // The hatch routine fills pointlist with line endpoints, which
                        // lineToPolyline then turns into polylines at the layer's Z.
                        CDrawEx.UpdateLoadedData(null, plotObject, hatchList, pointlist);
                        plotObject.ResourceDestory();
                        List<Polyline3D> newPolyline = TD.lineToPolyline(pointlist, zValue);
                        newLayer3d.AddPolyline(newPolyline);
                        // The angle advances after hatching, so the first hatched layer uses the
                        // patterns' own angles.
                        hatchAngle += modelShape.sliceProperty.hatchAngleIncre;
                    }
                }

                // Without f-theta, every segment is split at the 3D step so marking follows the
                // path in small steps.
                if (!GlobalManager.HM_GlobalData._SystemParam.bUseFtheta)
                {
                    List<Polyline3D> tempLast = new List<Polyline3D>();
                    foreach (Polyline3D poly in newLayer3d.PolylineList)
                    {
                        Polyline3D pp = new Polyline3D();
                        pp.HatchDataEnable = poly.HatchDataEnable;
                        for (int j = 0; j < poly.Vertices.Count - 1; j++)
                        {
                            List<PointF3D> line = Algorithms.LineToPointList(poly.Vertices[j], poly.Vertices[j + 1], GlobalManager.HM_GlobalData._SystemParam.m_3DStep);
                            // Each segment after the first drops its start point, which is the
                            // previous segment's end. Example: segments A-B and B-C yield A..B and
                            // then the points after B up to C, with B once.
                            if (j != 0)
                            {
                                line.RemoveAt(0);
                            }
                            pp.Vertices.AddRange(line);
                        }
                        tempLast.Add(pp);
                    }
                    newLayer3d.ClearData();
                    newLayer3d.AddPolyline(tempLast);
                }
                newLayer.Add(newLayer3d);
            }
            // The actual layer count is stored, which can be less than requested because empty
            // layers were dropped.
            modelShape.sliceProperty.actSliceNum = newLayer.Count;
            modelShape.SliceLayers = newLayer;
            // The raw layers are released once their data has been copied, leaving the engine
            // empty for the next run.
            if (TD.SliceLayers != null && TD.SliceLayers.Count > 0)
            {
                foreach (Layer3D layer in TD.SliceLayers)
                {
                    layer.ResourceDestory();
                }
                TD.SliceLayers.Clear();
            }
            GC.Collect();
        }

        /// <summary>
        /// Hatches a single slice layer given as a polyline list: same steps as the hatch part of
        /// processSliceData, including densifying unless f-theta is on. The angle passed by ref
        /// advances by the increment, so a caller looping over layers gets rotating hatch. Hatch
        /// disabled or no patterns returns an empty list and leaves the angle as it is.
        /// </summary>
        public List<Polyline3D> GetSliceHatchData(SliceProperty sliceProperty, List<Polyline3D> polyList, List<HatchPattern> PatternList, ref float dhatchAngle)
        {
            // Disabled hatching returns before the angle is touched.
            if (!sliceProperty.bHatchEnable)
            {
                return new List<Polyline3D>();
            }
            if (PatternList == null || PatternList.Count == 0)
            {
                return new List<Polyline3D>();
            }
            List<Polyline3D> newPolyline = new List<Polyline3D>();
            if (PatternList != null && PatternList.Count > 0)
            {
                // Z is read from the first vertex of the first polyline, so polyList must not be
                // empty here, and the slice engine must already exist.
                float zValue = polyList[0].Vertices[0].Z;
                List<HatchPattern> hatchList = refreshHatchList(PatternList, dhatchAngle);
                List<PointF> pointlist = new List<PointF>();
                DrataTix.HM_Logo plotObject = conventToPlt(polyList);
                CDrawEx.UpdateLoadedData(null, plotObject, hatchList, pointlist);
                plotObject.ResourceDestory();
                newPolyline = TD.lineToPolyline(pointlist, zValue);
                // The increment is taken from sliceProperty, so it must be the same property the
                // caller slices with.
                dhatchAngle += sliceProperty.hatchAngleIncre;
            }
            // Densification is the same as in processSliceData, at the configured 3D step.
            if (!GlobalManager.HM_GlobalData._SystemParam.bUseFtheta)
            {
                List<Polyline3D> tempLast = new List<Polyline3D>();
                foreach (Polyline3D poly in newPolyline)
                {
                    Polyline3D pp = new Polyline3D();
                    pp.HatchDataEnable = poly.HatchDataEnable;
                    for (int j = 0; j < poly.Vertices.Count - 1; j++)
                    {
                        List<PointF3D> line = Algorithms.LineToPointList(poly.Vertices[j], poly.Vertices[j + 1], GlobalManager.HM_GlobalData._SystemParam.m_3DStep);
                        if (j != 0)
                        {
                            line.RemoveAt(0);
                        }
                        pp.Vertices.AddRange(line);
                    }
                    tempLast.Add(pp);
                }
                newPolyline.Clear();
                newPolyline.AddRange(tempLast);
            }

            return newPolyline;
        }

        /// <summary>
        /// Hatches a polyline list with the patterns at their own angles, without checking any
        /// hatch-enable flag. An empty or null input returns an empty list, and an empty pattern
        /// list also yields an empty result.
        /// </summary>
        public List<Polyline3D> GetSliceHatchData(List<Polyline3D> polyList, List<HatchPattern> PatternList)
        {
            // Checking the input first avoids reading polyList[0] when there is nothing to hatch.
            if (polyList == null || polyList.Count == 0)
            {
                return new List<Polyline3D>();
            }
            List<Polyline3D> newPolyline = new List<Polyline3D>();
            // Without patterns, newPolyline stays empty and the densify loop has nothing to
            // process.
            if (PatternList != null && PatternList.Count > 0)
            {
                float zValue = polyList[0].Vertices[0].Z;
                // The angle offset is 0, so the patterns are used exactly as given.
                List<HatchPattern> hatchList = refreshHatchList(PatternList, 0);
                List<PointF> pointlist = new List<PointF>();
                DrataTix.HM_Logo plotObject = conventToPlt(polyList);
                CDrawEx.UpdateLoadedData(null, plotObject, hatchList, pointlist);
                plotObject.ResourceDestory();
                newPolyline = TD.lineToPolyline(pointlist, zValue);
            }
            if (!GlobalManager.HM_GlobalData._SystemParam.bUseFtheta)
            {
                List<Polyline3D> tempLast = new List<Polyline3D>();
                foreach (Polyline3D poly in newPolyline)
                {
                    Polyline3D pp = new Polyline3D();
                    pp.HatchDataEnable = poly.HatchDataEnable;
                    for (int j = 0; j < poly.Vertices.Count - 1; j++)
                    {
                        List<PointF3D> line = Algorithms.LineToPointList(poly.Vertices[j], poly.Vertices[j + 1], GlobalManager.HM_GlobalData._SystemParam.m_3DStep);
                        if (j != 0)
                        {
                            line.RemoveAt(0);
                        }
                        pp.Vertices.AddRange(line);
                    }
                    tempLast.Add(pp);
                }
                newPolyline.Clear();
                newPolyline.AddRange(tempLast);
            }

            return newPolyline;
        }

        /// <summary>
        /// Drops Z and turns each 3D polyline into a 2D polyline shape. An empty or null layer
        /// gives an empty list.
        /// </summary>
        private List<LorderiaShape> conventToLorderiaShape(Layer3D layer)
        {
            List<LorderiaShape> returnData = new List<LorderiaShape>();
            List<Polyline3D> polyline = layer.PolylineList;
            if (polyline == null || polyline.Count == 0) return returnData;
            foreach (Polyline3D poly3d in polyline)
            {
                // The polyline shape is created with a null argument, and its vertex list is
                // replaced right after.
                HM_PolyLine2D polyLine2d = new HM_PolyLine2D(null);
                polyLine2d.Vertices = new List<LorderiaPoint>();
                foreach (PointF3D vertex in poly3d.Vertices)
                {
                    polyLine2d.Vertices.Add(new LorderiaPoint(vertex.X, vertex.Y));
                }
                returnData.Add(polyLine2d);
            }
            return returnData;
        }


        /// <summary>
        /// Flattens a layer into the plot object the hatch routine takes: one 2D polyline per 3D
        /// polyline, with Z dropped. Returns null for a layer without polylines, and the plot
        /// object built first is then discarded.
        /// </summary>
        private DrataTix.HM_Logo conventToPlt(Layer3D layer)
        {
            DrataTix.HM_Logo returnData = new DrataTix.HM_Logo(null);
            List<Polyline3D> polyline = layer.PolylineList;
            // Null, not an empty object, so callers must check it before calling ResourceDestory.
            if (polyline == null || polyline.Count == 0) return null;
            foreach (Polyline3D poly3d in polyline)
            {
                List<LorderiaPoint> polyLine2d = new List<LorderiaPoint>();
                foreach (PointF3D vertex in poly3d.Vertices)
                {
                    polyLine2d.Add(new LorderiaPoint(vertex.X, vertex.Y));
                }
                returnData.AddPolyline(polyLine2d);
            }
            return returnData;
        }

        /// <summary>
        /// Same flattening for a bare polyline list, with the same null result when the list is
        /// empty.
        /// </summary>
        private DrataTix.HM_Logo conventToPlt(List<Polyline3D> PolylineList)
        {
            DrataTix.HM_Logo returnData = new DrataTix.HM_Logo(null);
            List<Polyline3D> polyline = PolylineList;
            if (polyline == null || polyline.Count == 0) return null;
            foreach (Polyline3D poly3d in polyline)
            {
                List<LorderiaPoint> polyLine2d = new List<LorderiaPoint>();
                foreach (PointF3D vertex in poly3d.Vertices)
                {
                    polyLine2d.Add(new LorderiaPoint(vertex.X, vertex.Y));
                }
                returnData.AddPolyline(polyLine2d);
            }
            return returnData;
        }

        /// <summary>
        /// Patterns are cloned so the per-layer angle never rotates the stored pattern list. Only
        /// Line patterns are rotated, and they are read as HatchPatternLine.
        /// </summary>
        private List<HatchPattern> refreshHatchList(List<HatchPattern> setHatchList, float dhatchAngle)
        {
            List<HatchPattern> hatchList = new List<HatchPattern>();
            for (int i = 0; i < setHatchList.Count; i++)
            {
                if (setHatchList[i].Style == HatchingStyle.Line)
                {
                    // Example: a line pattern at 45 degrees with dhatchAngle 30 becomes 75 in the
                    // copy, while the original stays at 45.
                    HatchPatternLine patternLine = (HatchPatternLine)setHatchList[i].Clone();
                    patternLine.Angle += dhatchAngle;
                    hatchList.Add(patternLine);
                }
                else
                {
                    hatchList.Add(setHatchList[i].Clone());
                }
            }
            return hatchList;
        }

        #endregion

        #region 模型对齐

        /// <summary>
        /// Aligns the current model so its top sits at Z 0. X and Y are not moved, since the offset
        /// starts at zero.
        /// </summary>
        private void ToolStripMenuItem_Top_Click(object sender, EventArgs e)
        {
            modelMove(0, new PointF3D());
        }

        private void ToolStripMenuItem_Center_Click(object sender, EventArgs e)
        {
            modelMove(1, new PointF3D());
        }

        private void ToolStripMenuItem_Bottom_Click(object sender, EventArgs e)
        {
            modelMove(2, new PointF3D());
        }

        /// <summary>
        /// Moves the current model so the center of its XY footprint lands on the origin and its Z
        /// center on 0. Example: LeftDown (10, 20), length 40 and width 30 give center (30, 35) and
        /// an offset of (-30, -35).
        /// </summary>
        private void ToolStripMenuItem_ModelCenter_Click(object sender, EventArgs e)
        {
            if (globalData.m_currentModelShape == null)
            {
                return;
            }
            globalData.m_currentModelShape.GetLeftDown();
            // LeftDown must be computed first, since the center is derived from it.
            Vector center = new Vector(globalData.m_currentModelShape.LeftDown.X + globalData.m_currentModelShape.model_Length / 2,
                                       globalData.m_currentModelShape.LeftDown.Y + globalData.m_currentModelShape.model_Width / 2, 0);
            // The Z part is 0 here. modelMove mode 1 replaces it with the negated Z center.
            PointF3D offset = new PointF3D(-center.X, -center.Y, -center.Z);
            modelMove(1, offset);
        }

        /// <summary>
        /// Sets the Z part of the offset from the chosen reference (0 top, 1 center, 2 bottom) so
        /// that reference ends at Z 0, moves the model and records an undo entry. Any other mode
        /// keeps the offset's Z as passed. It does nothing without a current model or with an empty
        /// list.
        /// </summary>
        private void modelMove(int modelStyle, PointF3D offset)
        {
            if (globalData.m_currentModelShape == null || globalData.m_modelShapeList.Count == 0)
            {
                return;
            }
            LorderiaShape3D modelShape = globalData.m_currentModelShape;
            // Example: a model spanning Z 2 to 8 in mode 0 gets offset Z -8, so its top lands at
            // 0.
            switch (modelStyle)
            {
                case 0:
                    offset.Z = -modelShape.GetTopZ();
                    break;
                case 1:
                    offset.Z = -modelShape.GetCenterZ();
                    break;
                case 2:
                    offset.Z = -modelShape.GetBottomZ();
                    break;
            }
            // doMoveModel also re-slices and reprojects, so the history entry recorded next
            // includes both.
            doMoveModel(offset);
            // The snapshot is recorded after the move, so undo returns to the aligned state.
            AddAction(new ActionAttributeChange());
        }

        /// <summary>
        /// Callback for the viewer's map event, wired in refreshView. It reprojects only once
        /// mapping is reported as finished.
        /// </summary>
        public void MapAlign()
        {
            if (GlobalManager.HM_GlobalData.bMapFinished)
            {
                getProjectDataFromModel();
                viewer.Invalidate(true);
            }
        }
        #endregion

        #region 撤销或回复

        /// <summary>
        /// The menu items share the same paths as Ctrl+Z, Ctrl+Y, Tab and Shift+Tab.
        /// </summary>
        private void toolStripMenuItem_Undo_Click(object sender, EventArgs e)
        {
            Undo();
        }

        private void toolStripMenuItem_Redo_Click(object sender, EventArgs e)
        {
            Redo();
        }

        /// <summary>
        /// Same as Tab: the next model becomes current, wrapping from the last back to the first.
        /// </summary>
        private void toolStripMenuItem_CheckNext_Click(object sender, EventArgs e)
        {
            ModelChange(true);
        }

        private void toolStripMenuItem_CheckPrev_Click(object sender, EventArgs e)
        {
            ModelChange(false);
        }
        #endregion

        #region 模型删除

        /// <summary>
        /// Asks for confirmation before deleting the current model, and shows any error instead of
        /// throwing.
        /// </summary>
        private void DeleteCurrentModel()
        {
            try
            {
                if (MessageBox.Show(TDResource._3, TDResource._4, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    DeleteShapeModel();
                }
            }
            catch (Exception exception)
            {
                UserControl3D.ShowException(exception);
            }
        }

        /// <summary>
        /// After confirmation, removes every model, rebuilds grid and projection from the empty
        /// list, gives the viewer a new empty slice engine and records an undo entry, so the delete
        /// can be undone.
        /// </summary>
        private void DeleteAllModel()
        {
            try
            {
                if (MessageBox.Show(TDResource._3, TDResource._4, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The viewer's own models are cleared before the shared list is emptied.
                    viewer.ClearModels();
                    globalData.m_currentModelShape = null;
                    globalData.m_modelShapeList.Clear();
                    viewer.ShapeList = globalData.m_modelShapeList;
                    refreshProjectGrid();
                    getProjectDataFromModel();
                    // Only the viewer gets a fresh engine. This control's TD keeps its previous
                    // value.
                    viewer.td = new ThreeDPrint();
                    viewer.Invalidate();
                    // The snapshot holds an empty model list, and undo brings back the previous
                    // state.
                    AddAction(new ActionDelete());
                }
            }
            catch (Exception exception)
            {
                UserControl3D.ShowException(exception);
            }
        }

        /// <summary>
        /// Both menu deletes run a forced collection after the delete path, confirmed or cancelled.
        /// </summary>
        private void ToolStripMenuItem_Current_Click(object sender, EventArgs e)
        {
            DeleteCurrentModel();
            GC.Collect();
        }

        private void ToolStripMenuItem_All_Click(object sender, EventArgs e)
        {
            DeleteAllModel();
            GC.Collect();
        }
        #endregion

        #region 模型获取
        /// <summary>
        /// New list holding the same model objects. Changes to the models are shared, but not
        /// changes to the list itself.
        /// </summary>
        public List<LorderiaShape3D> GetModelShapeList()
        {
            List<LorderiaShape3D> modelList = new List<LorderiaShape3D>();
            foreach (LorderiaShape3D model in globalData.m_modelShapeList)
            {
                modelList.Add(model);
            }
            return modelList;
        }

        /// <summary>
        /// Returns clones of all models. The first clone receives the given slice property and is
        /// sliced with no 2D shapes, so vector slicing sees an empty drawing. The control's live
        /// models are not re-sliced, but the shared slice engine is used and cleared.
        /// </summary>
        public List<LorderiaShape3D> GetModelShapeList(SliceProperty sliceProperty)
        {
            List<LorderiaShape3D> modelList = new List<LorderiaShape3D>();
            foreach (LorderiaShape3D model in globalData.m_modelShapeList)
            {
                // Cloning keeps the slice run below from writing into the live models.
                modelList.Add(model.Clone());
            }
            if (modelList.Count > 0)
            {
                // The property object is shared with the caller, not copied.
                modelList[0].sliceProperty = sliceProperty;
                // An empty 2D list is passed, so vector slicing sees no 2D shapes.
                generateSliceData(modelList[0], new List<List<LorderiaShape>>());
            }

            return modelList;
        }

        /// <summary>
        /// The live current model, not a copy. It is null when no model is loaded.
        /// </summary>
        public LorderiaShape3D GetCurrentModelShape()
        {
            return globalData.m_currentModelShape;
        }

        #endregion

        #region 三维投影方式获取
        /// <summary>
        /// Each projection menu item sets the style and its checkmark, then reprojects with the
        /// grid as it is.
        /// </summary>
        private void MenuItem_Projection_Click(object sender, EventArgs e)
        {
            setProjectionType(ProjectionStyle.Projection);
            getProjectDataFromModel();
        }

        private void ToolStrip_WrapX_Click(object sender, EventArgs e)
        {
            setProjectionType(ProjectionStyle.WrapX);
            getProjectDataFromModel();
        }

        private void ToolStrip_WrapY_Click(object sender, EventArgs e)
        {
            setProjectionType(ProjectionStyle.WrapY);
            getProjectDataFromModel();
        }

        private void MenuItem_NoLoss_Click(object sender, EventArgs e)
        {
            setProjectionType(ProjectionStyle.WrapXY);
            getProjectDataFromModel();
        }

        private void ToolStripMenuItem_cylinderX_Click(object sender, EventArgs e)
        {
            setProjectionType(ProjectionStyle.CylinderX);
            getProjectDataFromModel();
        }

        private void ToolStripMenuItem_cylinderY_Click(object sender, EventArgs e)
        {
            setProjectionType(ProjectionStyle.CylinderY);
            getProjectDataFromModel();
        }
        private void ToolStripMenuItem_ShapeZ_Click(object sender, EventArgs e)
        {
            setProjectionType(ProjectionStyle.ShapeValueZ);
            getProjectDataFromModel();
        }

        /// <summary>
        /// Sets the style and checks exactly one of the seven projection menu items, the one
        /// matching the style.
        /// </summary>
        private void setProjectionType(ProjectionStyle pStyle)
        {
            this.projectionType = pStyle;
            if (pStyle == ProjectionStyle.Projection)
            {
                MenuItem_Projection.Checked = true;
            }
            else
            {
                MenuItem_Projection.Checked = false;
            }

            if (pStyle == ProjectionStyle.WrapX)
            {
                ToolStrip_WrapX.Checked = true;
            }
            else
            {
                ToolStrip_WrapX.Checked = false;
            }

            if (pStyle == ProjectionStyle.WrapY)
            {
                ToolStrip_WrapY.Checked = true;
            }
            else
            {
                ToolStrip_WrapY.Checked = false;
            }

            if (pStyle == ProjectionStyle.WrapXY)
            {
                MenuItem_NoLoss.Checked = true;
            }
            else
            {
                MenuItem_NoLoss.Checked = false;
            }

            if (pStyle == ProjectionStyle.CylinderX)
            {
                ToolStripMenuItem_cylinderX.Checked = true;
            }
            else
            {
                ToolStripMenuItem_cylinderX.Checked = false;
            }

            if (pStyle == ProjectionStyle.CylinderY)
            {
                ToolStripMenuItem_cylinderY.Checked = true;
            }
            else
            {
                ToolStripMenuItem_cylinderY.Checked = false;
            }

            if (pStyle == ProjectionStyle.ShapeValueZ)
            {
                ToolStripMenuItem_ShapeZ.Checked = true;
            }
            else
            {
                ToolStripMenuItem_ShapeZ.Checked = false;
            }
        }
        #endregion

        /// <summary>
        /// Opens the scale dialog for the current model. On OK it copies the factors, target sizes
        /// and datum into the model's scale property and applies them. STL models are marked as not
        /// prepared so the viewer prepares the scaled mesh again. Without models it only shows a
        /// message.
        /// </summary>
        private void toolStripMenuItem_Scale_Click(object sender, EventArgs e)
        {
            if (globalData.m_modelShapeList == null || globalData.m_modelShapeList.Count == 0)
            {
                MessageBox.Show(TDResource._2);
                return;
            }
            ModelScale dialog = new ModelScale(globalData.m_currentModelShape.scaleProperty);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                globalData.m_currentModelShape.scaleProperty.IsEqualScale = dialog.IsEqualScale;
                globalData.m_currentModelShape.scaleProperty.ScaleX = dialog.ScaleX;
                globalData.m_currentModelShape.scaleProperty.ScaleY = dialog.ScaleY;
                globalData.m_currentModelShape.scaleProperty.ScaleZ = dialog.ScaleZ;
                globalData.m_currentModelShape.scaleProperty.Length = dialog.modelLength;
                globalData.m_currentModelShape.scaleProperty.Width = dialog.modelWidth;
                globalData.m_currentModelShape.scaleProperty.Height = dialog.modelHeight;
                globalData.m_currentModelShape.scaleProperty.scaleDatum = dialog.scaleDatum;
                // The viewer prepares the STL mesh again after the points change.
                if (globalData.m_currentModelShape.ShapeType3D == LorderiaShapeType3D.StlFlie3D)
                {
                    ((LorderiaStlFile)globalData.m_currentModelShape).IsPrepared = false;
                }
                ModelScaleSize();
            }
        }

        /// <summary>
        /// Chooses the fixed point for scaling from the model's mesh bounds and the datum, then
        /// scales around it, recomputes vertex values, re-slices, updates the list, rebuilds grid
        /// and projection and records an undo entry. Example: datum Bottom with min (0, 0, 0) and
        /// max (10, 20, 4) fixes (5, 10, 0).
        /// </summary>
        private void ModelScaleSize()
        {

            PointF3D max = globalData.m_currentModelShape.meshMax;
            PointF3D min = globalData.m_currentModelShape.meshMin;
            PointF3D centerVector = new PointF3D();
            // An unmatched datum keeps the origin as the fixed point, since the vector starts at
            // zero.
            switch (globalData.m_currentModelShape.scaleProperty.scaleDatum)
            {
                case ScaleDatum.Center:
                    centerVector = new PointF3D((max.X + min.X) / 2, (max.Y + min.Y) / 2, (max.Z + min.Z) / 2);
                    break;
                case ScaleDatum.Top:
                    centerVector = new PointF3D((max.X + min.X) / 2, (max.Y + min.Y) / 2, max.Z);
                    break;
                case ScaleDatum.Buttom:
                    centerVector = new PointF3D((max.X + min.X) / 2, (max.Y + min.Y) / 2, min.Z);
                    break;
                case ScaleDatum.Left:
                    centerVector = new PointF3D(min.X, (max.Y + min.Y) / 2, (max.Z + min.Z) / 2);
                    break;
                case ScaleDatum.Right:
                    centerVector = new PointF3D(max.X, (max.Y + min.Y) / 2, (max.Z + min.Z) / 2);
                    break;
                case ScaleDatum.Front:
                    centerVector = new PointF3D((max.X + min.X) / 2, min.Y, (max.Z + min.Z) / 2);
                    break;
                case ScaleDatum.Back:
                    centerVector = new PointF3D((max.X + min.X) / 2, max.Y, (max.Z + min.Z) / 2);
                    break;
            }
            // Scaling changes the points, so vertex values, slices, grid and projection are all
            // rebuilt after it.
            ScaleHandle(centerVector);
            globalData.m_currentModelShape.CalVertexValue();
            generateSliceData(globalData.m_currentModelShape, m_shapeList2D);
            for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
            {
                if (globalData.m_modelShapeList[i].ShapeID == globalData.m_currentModelShape.ShapeID)
                {
                    globalData.m_modelShapeList[i] = globalData.m_currentModelShape;
                }
            }
            viewer.ShapeList = globalData.m_modelShapeList;
            refreshProjectGrid();
            getProjectDataFromModel();
            viewer.Invalidate(true);
            // The snapshot is taken after every update, so undo restores the model as scaled.
            AddAction(new ActionScale());
        }

        /// <summary>
        /// Scales every vertex around cVector by the new factor divided by the last applied factor,
        /// so each dialog value counts from the unscaled model instead of piling onto earlier
        /// scaling. Example: lastScaleX 2, ScaleX 3, center X 10 and vertex X 14 give 10 + 4 × 3 /
        /// 2 = 16.
        /// </summary>
        private void ScaleHandle(PointF3D cVector)
        {
            float x = globalData.m_currentModelShape.scaleProperty.ScaleX;
            float y = globalData.m_currentModelShape.scaleProperty.ScaleY;
            float z = globalData.m_currentModelShape.scaleProperty.ScaleZ;

            // A stored last factor under 0.01 resets all three to 1, so the division below never
            // uses a near-zero divisor. The new factors are then applied as if to an unscaled
            // model.
            if (globalData.m_currentModelShape.scaleProperty.lastScaleX < 0.01 || globalData.m_currentModelShape.scaleProperty.lastScaleY < 0.01 || globalData.m_currentModelShape.scaleProperty.lastScaleZ < 0.01)
            {
                globalData.m_currentModelShape.scaleProperty.lastScaleX = 1;
                globalData.m_currentModelShape.scaleProperty.lastScaleY = 1;
                globalData.m_currentModelShape.scaleProperty.lastScaleZ = 1;
            }

            // The foreach writes go straight into the model's points. The language permits them
            // only because PointF3D is a reference type.
            foreach (PointF3D point3d in globalData.m_currentModelShape.GlobalPoints3D)
            {
                // Both branches give center + (point - center) × factor; the split only keeps the
                // sign of the distance explicit.
                if (point3d.X >= cVector.X)
                {
                    point3d.X = cVector.X + (point3d.X - cVector.X) * x / globalData.m_currentModelShape.scaleProperty.lastScaleX;
                }
                else
                {
                    point3d.X = cVector.X - (cVector.X - point3d.X) * x / globalData.m_currentModelShape.scaleProperty.lastScaleX;
                }

                if (point3d.Y >= cVector.Y)
                {
                    point3d.Y = cVector.Y + (point3d.Y - cVector.Y) * y / globalData.m_currentModelShape.scaleProperty.lastScaleY;
                }
                else
                {
                    point3d.Y = cVector.Y - (cVector.Y - point3d.Y) * y / globalData.m_currentModelShape.scaleProperty.lastScaleY;
                }

                if (point3d.Z >= cVector.Z)
                {
                    point3d.Z = cVector.Z + (point3d.Z - cVector.Z) * z / globalData.m_currentModelShape.scaleProperty.lastScaleZ;
                }
                else
                {
                    point3d.Z = cVector.Z - (cVector.Z - point3d.Z) * z / globalData.m_currentModelShape.scaleProperty.lastScaleZ;
                }
            }
            // The factors just applied are stored, so the next scale divides by them.
            globalData.m_currentModelShape.scaleProperty.lastScaleX = x;
            globalData.m_currentModelShape.scaleProperty.lastScaleY = y;
            globalData.m_currentModelShape.scaleProperty.lastScaleZ = z;
        }

        /// <summary>
        /// Re-slices every model in list order with the current 2D shapes. All runs share the one
        /// slice engine, and each result ends up on its own model.
        /// </summary>
        public void InitSliceData()
        {
            for (int i = 0; i < globalData.m_modelShapeList.Count; i++)
            {
                generateSliceData(globalData.m_modelShapeList[i], m_shapeList2D);
            }
        }

        /// <summary>
        /// Opens the slice preview modelessly with the live slice property, viewer and data, so
        /// changes it makes affect this control directly.
        /// </summary>
        private void toolStripMenuItem_SlicePreview_Click(object sender, EventArgs e)
        {
            if (globalData.m_currentModelShape == null || globalData.m_modelShapeList.Count == 0)
            {
                MessageBox.Show(TDResource._2);
                return;
            }
            SlicePreview preview = new SlicePreview(globalData.m_currentModelShape.sliceProperty, viewer, globalData);
            preview.Show();
        }

        #region Designer

        /// <summary>
        /// Designer container, checked in Dispose before it is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Menu items created in InitializeComponent. Their text and layout come from resources,
        /// and their Click events are wired to the handlers above.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem ViewToolStripMenuItem;
        private ToolStripMenuItem TopToolStripMenuItem;
        private ToolStripMenuItem ButtomToolStripMenuItem;
        private ToolStripMenuItem FrontToolStripMenuItem;
        private ToolStripMenuItem BackToolStripMenuItem;
        private ToolStripMenuItem LeftToolStripMenuItem;
        private ToolStripMenuItem RightToolStripMenuItem;
        private ToolStripMenuItem ResetToolStripMenuItem;
        private ToolStripMenuItem ToolStripMenuItem_ModelAdd;
        private ToolStripMenuItem ToolStripMenuItem_ModelChange;
        private ToolStripMenuItem ClearToolStripMenuItem;
        private ToolStripMenuItem ModeToolStripMenuItem;
        private ToolStripMenuItem SolidToolStripMenuItem;
        private ToolStripMenuItem WireframeToolStripMenuItem;
        private ToolStripMenuItem PointToolStripMenuItem;
        private ToolStripMenuItem SolidWireframeToolStripMenuItem;
        private ToolStripMenuItem MenuItem_Project;
        private ToolStripMenuItem ToolStripMenuItem_SliceSetting;
        private ToolStripMenuItem ToolStripMenuItem_DelSlice;
        private ToolStripMenuItem toolStripMenuItem_ModelAlign;
        private ToolStripMenuItem ToolStripMenuItem_Top;
        private ToolStripMenuItem ToolStripMenuItem_Center;
        private ToolStripMenuItem ToolStripMenuItem_Bottom;
        private ToolStripMenuItem toolStripMenuItem_Edit;
        private ToolStripMenuItem toolStripMenuItem_Undo;
        private ToolStripMenuItem toolStripMenuItem_Redo;
        private ToolStripMenuItem toolStripMenuItem_CheckNext;
        private ToolStripMenuItem toolStripMenuItem_CheckPrev;
        private ToolStripMenuItem ToolStripMenuItem_Current;
        private ToolStripMenuItem ToolStripMenuItem_All;
        private ToolStripMenuItem MenuItem_Projection;
        private ToolStripMenuItem MenuItem_NoLoss;
        private ToolStripMenuItem ToolStripMenuItem_ModelCenter;
        private ToolStripMenuItem toolStripMenuItem_Scale;
        private ToolStripMenuItem toolStripMenuItem_SlicePreview;
        private ToolStripMenuItem ToolStripMenuItem_NoDisplay;
        private ToolStripMenuItem ToolStrip_WrapX;
        private ToolStripMenuItem ToolStrip_WrapY;
        private ToolStripMenuItem ToolStripMenuItem_cylinderX;
        private ToolStripMenuItem ToolStripMenuItem_cylinderY;
        private ToolStripMenuItem ToolStripMenuItem_ShapeZ;

        /// <summary>
        /// Disposes the designer container if present. base.Dispose then handles the child
        /// controls, including the menu strip and the viewer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in every case, so the control itself is always disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu tree and wires every Click handler. Text and layout come from the
        /// resource file. The viewer is not created here; the constructor adds it afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl3D));
            this.menuStrip1 = new MenuStrip();
            this.ViewToolStripMenuItem = new ToolStripMenuItem();
            this.TopToolStripMenuItem = new ToolStripMenuItem();
            this.ButtomToolStripMenuItem = new ToolStripMenuItem();
            this.FrontToolStripMenuItem = new ToolStripMenuItem();
            this.BackToolStripMenuItem = new ToolStripMenuItem();
            this.LeftToolStripMenuItem = new ToolStripMenuItem();
            this.RightToolStripMenuItem = new ToolStripMenuItem();
            this.ResetToolStripMenuItem = new ToolStripMenuItem();
            this.ModeToolStripMenuItem = new ToolStripMenuItem();
            this.SolidToolStripMenuItem = new ToolStripMenuItem();
            this.WireframeToolStripMenuItem = new ToolStripMenuItem();
            this.PointToolStripMenuItem = new ToolStripMenuItem();
            this.SolidWireframeToolStripMenuItem = new ToolStripMenuItem();
            this.ToolStripMenuItem_NoDisplay = new ToolStripMenuItem();
            this.ToolStripMenuItem_ModelAdd = new ToolStripMenuItem();
            this.ToolStripMenuItem_ModelChange = new ToolStripMenuItem();
            this.MenuItem_Project = new ToolStripMenuItem();
            this.MenuItem_Projection = new ToolStripMenuItem();
            this.ToolStrip_WrapX = new ToolStripMenuItem();
            this.ToolStrip_WrapY = new ToolStripMenuItem();
            this.MenuItem_NoLoss = new ToolStripMenuItem();
            this.ToolStripMenuItem_cylinderX = new ToolStripMenuItem();
            this.ToolStripMenuItem_cylinderY = new ToolStripMenuItem();
            this.ToolStripMenuItem_ShapeZ = new ToolStripMenuItem();
            this.toolStripMenuItem_Edit = new ToolStripMenuItem();
            this.toolStripMenuItem_Undo = new ToolStripMenuItem();
            this.toolStripMenuItem_Redo = new ToolStripMenuItem();
            this.toolStripMenuItem_CheckNext = new ToolStripMenuItem();
            this.toolStripMenuItem_CheckPrev = new ToolStripMenuItem();
            this.toolStripMenuItem_Scale = new ToolStripMenuItem();
            this.toolStripMenuItem_ModelAlign = new ToolStripMenuItem();
            this.ToolStripMenuItem_Top = new ToolStripMenuItem();
            this.ToolStripMenuItem_Center = new ToolStripMenuItem();
            this.ToolStripMenuItem_Bottom = new ToolStripMenuItem();
            this.ToolStripMenuItem_ModelCenter = new ToolStripMenuItem();
            this.ClearToolStripMenuItem = new ToolStripMenuItem();
            this.ToolStripMenuItem_Current = new ToolStripMenuItem();
            this.ToolStripMenuItem_All = new ToolStripMenuItem();
            this.ToolStripMenuItem_SliceSetting = new ToolStripMenuItem();
            this.toolStripMenuItem_SlicePreview = new ToolStripMenuItem();
            this.ToolStripMenuItem_DelSlice = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.ViewToolStripMenuItem,
            this.ModeToolStripMenuItem,
            this.ToolStripMenuItem_ModelAdd,
            this.ToolStripMenuItem_ModelChange,
            this.MenuItem_Project,
            this.toolStripMenuItem_Edit,
            this.toolStripMenuItem_Scale,
            this.toolStripMenuItem_ModelAlign,
            this.ClearToolStripMenuItem,
            this.ToolStripMenuItem_SliceSetting,
            this.toolStripMenuItem_SlicePreview,
            this.ToolStripMenuItem_DelSlice});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // ViewToolStripMenuItem
            // 
            this.ViewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.TopToolStripMenuItem,
            this.ButtomToolStripMenuItem,
            this.FrontToolStripMenuItem,
            this.BackToolStripMenuItem,
            this.LeftToolStripMenuItem,
            this.RightToolStripMenuItem,
            this.ResetToolStripMenuItem});
            this.ViewToolStripMenuItem.Name = "ViewToolStripMenuItem";
            resources.ApplyResources(this.ViewToolStripMenuItem, "ViewToolStripMenuItem");
            // 
            // TopToolStripMenuItem
            // 
            this.TopToolStripMenuItem.Name = "TopToolStripMenuItem";
            resources.ApplyResources(this.TopToolStripMenuItem, "TopToolStripMenuItem");
            this.TopToolStripMenuItem.Click += new EventHandler(this.TopToolStripMenuItem_Click);
            // 
            // ButtomToolStripMenuItem
            // 
            this.ButtomToolStripMenuItem.Name = "ButtomToolStripMenuItem";
            resources.ApplyResources(this.ButtomToolStripMenuItem, "ButtomToolStripMenuItem");
            this.ButtomToolStripMenuItem.Click += new EventHandler(this.ButtomToolStripMenuItem_Click);
            // 
            // FrontToolStripMenuItem
            // 
            this.FrontToolStripMenuItem.Name = "FrontToolStripMenuItem";
            resources.ApplyResources(this.FrontToolStripMenuItem, "FrontToolStripMenuItem");
            this.FrontToolStripMenuItem.Click += new EventHandler(this.FrontToolStripMenuItem_Click);
            // 
            // BackToolStripMenuItem
            // 
            this.BackToolStripMenuItem.Name = "BackToolStripMenuItem";
            resources.ApplyResources(this.BackToolStripMenuItem, "BackToolStripMenuItem");
            this.BackToolStripMenuItem.Click += new EventHandler(this.BackToolStripMenuItem_Click);
            // 
            // LeftToolStripMenuItem
            // 
            this.LeftToolStripMenuItem.Name = "LeftToolStripMenuItem";
            resources.ApplyResources(this.LeftToolStripMenuItem, "LeftToolStripMenuItem");
            this.LeftToolStripMenuItem.Click += new EventHandler(this.LeftToolStripMenuItem_Click);
            // 
            // RightToolStripMenuItem
            // 
            this.RightToolStripMenuItem.Name = "RightToolStripMenuItem";
            resources.ApplyResources(this.RightToolStripMenuItem, "RightToolStripMenuItem");
            this.RightToolStripMenuItem.Click += new EventHandler(this.RightToolStripMenuItem_Click);
            // 
            // ResetToolStripMenuItem
            // 
            this.ResetToolStripMenuItem.Name = "ResetToolStripMenuItem";
            resources.ApplyResources(this.ResetToolStripMenuItem, "ResetToolStripMenuItem");
            this.ResetToolStripMenuItem.Click += new EventHandler(this.ResetToolStripMenuItem_Click);
            // 
            // ModeToolStripMenuItem
            // 
            this.ModeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.SolidToolStripMenuItem,
            this.WireframeToolStripMenuItem,
            this.PointToolStripMenuItem,
            this.SolidWireframeToolStripMenuItem,
            this.ToolStripMenuItem_NoDisplay});
            this.ModeToolStripMenuItem.Name = "ModeToolStripMenuItem";
            resources.ApplyResources(this.ModeToolStripMenuItem, "ModeToolStripMenuItem");
            // 
            // SolidToolStripMenuItem
            // 
            this.SolidToolStripMenuItem.Name = "SolidToolStripMenuItem";
            resources.ApplyResources(this.SolidToolStripMenuItem, "SolidToolStripMenuItem");
            this.SolidToolStripMenuItem.Click += new EventHandler(this.SolidToolStripMenuItem_Click);
            // 
            // WireframeToolStripMenuItem
            // 
            this.WireframeToolStripMenuItem.Name = "WireframeToolStripMenuItem";
            resources.ApplyResources(this.WireframeToolStripMenuItem, "WireframeToolStripMenuItem");
            this.WireframeToolStripMenuItem.Click += new EventHandler(this.WireframeToolStripMenuItem_Click);
            // 
            // PointToolStripMenuItem
            // 
            this.PointToolStripMenuItem.Name = "PointToolStripMenuItem";
            resources.ApplyResources(this.PointToolStripMenuItem, "PointToolStripMenuItem");
            this.PointToolStripMenuItem.Click += new EventHandler(this.PointToolStripMenuItem_Click);
            // 
            // SolidWireframeToolStripMenuItem
            // 
            this.SolidWireframeToolStripMenuItem.Name = "SolidWireframeToolStripMenuItem";
            resources.ApplyResources(this.SolidWireframeToolStripMenuItem, "SolidWireframeToolStripMenuItem");
            this.SolidWireframeToolStripMenuItem.Click += new EventHandler(this.SolidWireframeToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_NoDisplay
            // 
            this.ToolStripMenuItem_NoDisplay.Name = "ToolStripMenuItem_NoDisplay";
            resources.ApplyResources(this.ToolStripMenuItem_NoDisplay, "ToolStripMenuItem_NoDisplay");
            this.ToolStripMenuItem_NoDisplay.Click += new EventHandler(this.ToolStripMenuItem_NoDisplay_Click);
            // 
            // ToolStripMenuItem_ModelAdd
            // 
            this.ToolStripMenuItem_ModelAdd.Name = "ToolStripMenuItem_ModelAdd";
            resources.ApplyResources(this.ToolStripMenuItem_ModelAdd, "ToolStripMenuItem_ModelAdd");
            this.ToolStripMenuItem_ModelAdd.Click += new EventHandler(this.ToolStripMenuItem_ModelAdd_Click);
            // 
            // ToolStripMenuItem_ModelChange
            // 
            this.ToolStripMenuItem_ModelChange.Name = "ToolStripMenuItem_ModelChange";
            resources.ApplyResources(this.ToolStripMenuItem_ModelChange, "ToolStripMenuItem_ModelChange");
            this.ToolStripMenuItem_ModelChange.Click += new EventHandler(this.ToolStripMenuItem_ModelChange_Click);
            // 
            // MenuItem_Project
            // 
            this.MenuItem_Project.DropDownItems.AddRange(new ToolStripItem[] {
            this.MenuItem_Projection,
            this.ToolStrip_WrapX,
            this.ToolStrip_WrapY,
            this.MenuItem_NoLoss,
            this.ToolStripMenuItem_cylinderX,
            this.ToolStripMenuItem_cylinderY,
            this.ToolStripMenuItem_ShapeZ});
            this.MenuItem_Project.Name = "MenuItem_Project";
            resources.ApplyResources(this.MenuItem_Project, "MenuItem_Project");
            // 
            // MenuItem_Projection
            // 
            this.MenuItem_Projection.Name = "MenuItem_Projection";
            resources.ApplyResources(this.MenuItem_Projection, "MenuItem_Projection");
            this.MenuItem_Projection.Click += new EventHandler(this.MenuItem_Projection_Click);
            // 
            // ToolStrip_WrapX
            // 
            this.ToolStrip_WrapX.Name = "ToolStrip_WrapX";
            resources.ApplyResources(this.ToolStrip_WrapX, "ToolStrip_WrapX");
            this.ToolStrip_WrapX.Click += new EventHandler(this.ToolStrip_WrapX_Click);
            // 
            // ToolStrip_WrapY
            // 
            this.ToolStrip_WrapY.Name = "ToolStrip_WrapY";
            resources.ApplyResources(this.ToolStrip_WrapY, "ToolStrip_WrapY");
            this.ToolStrip_WrapY.Click += new EventHandler(this.ToolStrip_WrapY_Click);
            // 
            // MenuItem_NoLoss
            // 
            this.MenuItem_NoLoss.Name = "MenuItem_NoLoss";
            resources.ApplyResources(this.MenuItem_NoLoss, "MenuItem_NoLoss");
            this.MenuItem_NoLoss.Click += new EventHandler(this.MenuItem_NoLoss_Click);
            // 
            // ToolStripMenuItem_cylinderX
            // 
            this.ToolStripMenuItem_cylinderX.Name = "ToolStripMenuItem_cylinderX";
            resources.ApplyResources(this.ToolStripMenuItem_cylinderX, "ToolStripMenuItem_cylinderX");
            this.ToolStripMenuItem_cylinderX.Click += new EventHandler(this.ToolStripMenuItem_cylinderX_Click);
            // 
            // ToolStripMenuItem_cylinderY
            // 
            this.ToolStripMenuItem_cylinderY.Name = "ToolStripMenuItem_cylinderY";
            resources.ApplyResources(this.ToolStripMenuItem_cylinderY, "ToolStripMenuItem_cylinderY");
            this.ToolStripMenuItem_cylinderY.Click += new EventHandler(this.ToolStripMenuItem_cylinderY_Click);
            // 
            // ToolStripMenuItem_ShapeZ
            // 
            this.ToolStripMenuItem_ShapeZ.Name = "ToolStripMenuItem_ShapeZ";
            resources.ApplyResources(this.ToolStripMenuItem_ShapeZ, "ToolStripMenuItem_ShapeZ");
            this.ToolStripMenuItem_ShapeZ.Click += new EventHandler(this.ToolStripMenuItem_ShapeZ_Click);
            // 
            // toolStripMenuItem_Edit
            // 
            this.toolStripMenuItem_Edit.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem_Undo,
            this.toolStripMenuItem_Redo,
            this.toolStripMenuItem_CheckNext,
            this.toolStripMenuItem_CheckPrev});
            this.toolStripMenuItem_Edit.Name = "toolStripMenuItem_Edit";
            resources.ApplyResources(this.toolStripMenuItem_Edit, "toolStripMenuItem_Edit");
            // 
            // toolStripMenuItem_Undo
            // 
            this.toolStripMenuItem_Undo.Name = "toolStripMenuItem_Undo";
            resources.ApplyResources(this.toolStripMenuItem_Undo, "toolStripMenuItem_Undo");
            this.toolStripMenuItem_Undo.Click += new EventHandler(this.toolStripMenuItem_Undo_Click);
            // 
            // toolStripMenuItem_Redo
            // 
            this.toolStripMenuItem_Redo.Name = "toolStripMenuItem_Redo";
            resources.ApplyResources(this.toolStripMenuItem_Redo, "toolStripMenuItem_Redo");
            this.toolStripMenuItem_Redo.Click += new EventHandler(this.toolStripMenuItem_Redo_Click);
            // 
            // toolStripMenuItem_CheckNext
            // 
            this.toolStripMenuItem_CheckNext.Name = "toolStripMenuItem_CheckNext";
            resources.ApplyResources(this.toolStripMenuItem_CheckNext, "toolStripMenuItem_CheckNext");
            this.toolStripMenuItem_CheckNext.Click += new EventHandler(this.toolStripMenuItem_CheckNext_Click);
            // 
            // toolStripMenuItem_CheckPrev
            // 
            this.toolStripMenuItem_CheckPrev.Name = "toolStripMenuItem_CheckPrev";
            resources.ApplyResources(this.toolStripMenuItem_CheckPrev, "toolStripMenuItem_CheckPrev");
            this.toolStripMenuItem_CheckPrev.Click += new EventHandler(this.toolStripMenuItem_CheckPrev_Click);
            // 
            // toolStripMenuItem_Scale
            // 
            this.toolStripMenuItem_Scale.Name = "toolStripMenuItem_Scale";
            resources.ApplyResources(this.toolStripMenuItem_Scale, "toolStripMenuItem_Scale");
            this.toolStripMenuItem_Scale.Click += new EventHandler(this.toolStripMenuItem_Scale_Click);
            // 
            // toolStripMenuItem_ModelAlign
            // 
            this.toolStripMenuItem_ModelAlign.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItem_Top,
            this.ToolStripMenuItem_Center,
            this.ToolStripMenuItem_Bottom,
            this.ToolStripMenuItem_ModelCenter});
            this.toolStripMenuItem_ModelAlign.Name = "toolStripMenuItem_ModelAlign";
            resources.ApplyResources(this.toolStripMenuItem_ModelAlign, "toolStripMenuItem_ModelAlign");
            // 
            // ToolStripMenuItem_Top
            // 
            this.ToolStripMenuItem_Top.Name = "ToolStripMenuItem_Top";
            resources.ApplyResources(this.ToolStripMenuItem_Top, "ToolStripMenuItem_Top");
            this.ToolStripMenuItem_Top.Click += new EventHandler(this.ToolStripMenuItem_Top_Click);
            // 
            // ToolStripMenuItem_Center
            // 
            this.ToolStripMenuItem_Center.Name = "ToolStripMenuItem_Center";
            resources.ApplyResources(this.ToolStripMenuItem_Center, "ToolStripMenuItem_Center");
            this.ToolStripMenuItem_Center.Click += new EventHandler(this.ToolStripMenuItem_Center_Click);
            // 
            // ToolStripMenuItem_Bottom
            // 
            this.ToolStripMenuItem_Bottom.Name = "ToolStripMenuItem_Bottom";
            resources.ApplyResources(this.ToolStripMenuItem_Bottom, "ToolStripMenuItem_Bottom");
            this.ToolStripMenuItem_Bottom.Click += new EventHandler(this.ToolStripMenuItem_Bottom_Click);
            // 
            // ToolStripMenuItem_ModelCenter
            // 
            this.ToolStripMenuItem_ModelCenter.Name = "ToolStripMenuItem_ModelCenter";
            resources.ApplyResources(this.ToolStripMenuItem_ModelCenter, "ToolStripMenuItem_ModelCenter");
            this.ToolStripMenuItem_ModelCenter.Click += new EventHandler(this.ToolStripMenuItem_ModelCenter_Click);
            // 
            // ClearToolStripMenuItem
            // 
            this.ClearToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItem_Current,
            this.ToolStripMenuItem_All});
            this.ClearToolStripMenuItem.Name = "ClearToolStripMenuItem";
            resources.ApplyResources(this.ClearToolStripMenuItem, "ClearToolStripMenuItem");
            this.ClearToolStripMenuItem.Click += new EventHandler(this.ClearToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_Current
            // 
            this.ToolStripMenuItem_Current.Name = "ToolStripMenuItem_Current";
            resources.ApplyResources(this.ToolStripMenuItem_Current, "ToolStripMenuItem_Current");
            this.ToolStripMenuItem_Current.Click += new EventHandler(this.ToolStripMenuItem_Current_Click);
            // 
            // ToolStripMenuItem_All
            // 
            this.ToolStripMenuItem_All.Name = "ToolStripMenuItem_All";
            resources.ApplyResources(this.ToolStripMenuItem_All, "ToolStripMenuItem_All");
            this.ToolStripMenuItem_All.Click += new EventHandler(this.ToolStripMenuItem_All_Click);
            // 
            // ToolStripMenuItem_SliceSetting
            // 
            this.ToolStripMenuItem_SliceSetting.Name = "ToolStripMenuItem_SliceSetting";
            resources.ApplyResources(this.ToolStripMenuItem_SliceSetting, "ToolStripMenuItem_SliceSetting");
            this.ToolStripMenuItem_SliceSetting.Click += new EventHandler(this.ToolStripMenuItem_SliceSetting_Click);
            // 
            // toolStripMenuItem_SlicePreview
            // 
            this.toolStripMenuItem_SlicePreview.Name = "toolStripMenuItem_SlicePreview";
            resources.ApplyResources(this.toolStripMenuItem_SlicePreview, "toolStripMenuItem_SlicePreview");
            this.toolStripMenuItem_SlicePreview.Click += new EventHandler(this.toolStripMenuItem_SlicePreview_Click);
            // 
            // ToolStripMenuItem_DelSlice
            // 
            this.ToolStripMenuItem_DelSlice.Name = "ToolStripMenuItem_DelSlice";
            resources.ApplyResources(this.ToolStripMenuItem_DelSlice, "ToolStripMenuItem_DelSlice");
            this.ToolStripMenuItem_DelSlice.Click += new EventHandler(this.ToolStripMenuItem_DelSlice_Click);
            // 
            // UserControl3D
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.menuStrip1);
            this.Name = "UserControl3D";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
