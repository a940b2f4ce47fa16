/*
 * Serves the CAD document form for layer and shape state held in m_core. It tears down the canvas
 * control and tree resources, and counts the shapes marked for marking. It fills from3D with one
 * shape list per layer when the 3D tab opens, and copies the 3D picture back into the canvas when
 * the 2D tab opens. It saves mark parameters to a binary file and loads them back through a
 * type-restricting binder; a load then sets the current layer, each of its shapes and the
 * parameter panel. The four reorder menu items rearrange the selected shapes inside every layer
 * and then rebuild the object tree from the new order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Data.SqlClient;
using DrataTix;
using GlobalManager;
using CalvaLio;
using FenneLin;
using Microsoft.Win32;
using LORDERIA.ObjectLibrary;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using HM_PropertyGridView;
using JalraNex.FunctionForm;
using System.Data.SQLite;
using Dradefen.Barcodes;
using Lorderia.Framework.Shapes;

namespace JalraNex
{
    public partial class frmCadDoc : DevComponents.DotNetBar.Office2007Form, ISerializable
    {
        /// <summary>
        /// Limits what BinaryFormatter may build from a parameter file. Assemblies other than the
        /// parameter struct's own assembly, mscorlib, System and System.Drawing are rejected
        /// outright. A type from the struct's own assembly is returned as resolved, while a type
        /// from the three framework assemblies must pass IsPermitted.
        /// </summary>
        private sealed class LaserParameterBinder : SerializationBinder
        {
            /// <summary>
            /// Built once when the class is first used, by walking the field graph of
            /// DefaultMarkParemeterStruct.
            /// </summary>
            private static readonly HashSet<Type> FieldTypes = CollectFieldTypes(typeof(DefaultMarkParemeterStruct));

            /// <summary>
            /// Walks types depth-first with an explicit stack. found.Add returning false skips a
            /// type already seen, so a type that refers to itself, directly or through another, is
            /// visited once and the loop ends. Element types and generic arguments are pushed for
            /// every type. For example, a field of type List&lt;Foo&gt;, with Foo in the root's
            /// assembly, adds List&lt;Foo&gt; and Foo, and then Foo's own field types.
            /// </summary>
            private static HashSet<Type> CollectFieldTypes(Type root)
            {
                HashSet<Type> found = new HashSet<Type>();
                Stack<Type> pending = new Stack<Type>();
                pending.Push(root);
                while (pending.Count > 0)
                {
                    Type t = pending.Pop();
                    if (t == null || !found.Add(t))
                    {
                        continue;
                    }
                    if (t.HasElementType)
                    {
                        pending.Push(t.GetElementType());
                    }
                    if (t.IsGenericType)
                    {
                        foreach (Type arg in t.GetGenericArguments())
                        {
                            pending.Push(arg);
                        }
                    }
                    // Only types from the root's assembly have their fields expanded. Framework
                    // types add themselves and their element or generic argument types, but not
                    // their private internals.
                    if (t.Assembly != root.Assembly)
                    {
                        continue;
                    }
                    // Fields are read one class level at a time with DeclaredOnly, walking up
                    // BaseType. Private fields of base classes are not returned when the fields of
                    // a derived type are read, so each level has to be read on its own.
                    for (Type cur = t; cur != null; cur = cur.BaseType)
                    {
                        foreach (FieldInfo f in cur.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            pending.Push(f.FieldType);
                        }
                    }
                }
                return found;
            }

            /// <summary>
            /// Arrays are unwrapped one rank at a time. For example, int[][] checks int[], then
            /// int, which passes as a value type. Any value type and string pass without being in
            /// FieldTypes.
            /// </summary>
            private static bool IsPermitted(Type type)
            {
                if (type.IsArray)
                {
                    return IsPermitted(type.GetElementType());
                }
                return type.IsValueType || type == typeof(string) || FieldTypes.Contains(type);
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // AssemblyName parses the full display name, and Name keeps only the simple name.
                // Version, culture and key token therefore play no part in the comparison.
                string name = new AssemblyName(assemblyName).Name;
                string allowed = typeof(DefaultMarkParemeterStruct).Assembly.GetName().Name;
                if (name != allowed && name != "mscorlib" && name != "System" && name != "System.Drawing")
                {
                    throw new SerializationException("Type not allowed: " + typeName);
                }
                // Resolves the assembly-qualified name; Type.GetType returns null when the type
                // cannot be found.
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
                // Only types outside the struct's own assembly are checked here. An unresolved
                // type or one that fails IsPermitted throws SerializationException, which ends the
                // Deserialize call.
                if (name != allowed && (type == null || !IsPermitted(type)))
                {
                    throw new SerializationException("Type not allowed: " + typeName);
                }
                return type;
            }
        }

        /// <summary>
        /// Detaches every canvas event handler from this form and disposes the canvas. It then
        /// disposes the device node, both tree roots with all their children, and the property
        /// grids. Each -= removes a handler whose target and method match, so a fresh delegate
        /// instance removes the one added earlier.
        /// </summary>
        public void ResourceDestroy()
        {
            m_HansZoomCtrl.objectSelected -= new ObjectSelected(OnObjectSelected);
            m_HansZoomCtrl.m_ObjectAction -= new DrataTix.ObjectAction(this.OnProcessObjectAction);
            m_HansZoomCtrl.m_LayerObjectAction -= new DrataTix.LayerObjectAction(this.OnProcessLayerObjectAction);
            m_HansZoomCtrl.m_LayerPropertyChanged -= new DrataTix.LayerPropertyChanged(this.OnProcessLayerPropertyChangedAction);
            m_HansZoomCtrl.m_LayerSetAction -= new DrataTix.LayerSetAction(this.OnProcessLayerSetAction);
            m_HansZoomCtrl.m_CapturePic -= new DrataTix.CapturePicture(_CapturePictureAtcion);
            m_HansZoomCtrl.m_DisPlayPos -= new DrataTix.DisPlay_MousePos(_DisplayPositionAtcion);
            m_HansZoomCtrl.m_FrmMainDisplayStatue -= new DrataTix.ChangeFrmMainDisplayStatue(FrmMainDisplayStaure);
            m_HansZoomCtrl.m_ChangeRedoUndoDisplayState -= new DrataTix.ChangeRedoUndoDisplayState(ProcessRedoUndoDisplayState);
            m_HansZoomCtrl.m_SelectNodeStatue -= new DrataTix.SelectNode(SelectNodeStatue);
            if (m_HansZoomCtrl != null)
            {
                m_HansZoomCtrl.Dispose();
                m_HansZoomCtrl = null;
            }

            if (m_currentSelectDeviceNode != null)
            {
                m_currentSelectDeviceNode.Dispose();
                m_currentSelectDeviceNode = null;
            }
            if (m_nodeDeviceRoot != null)
            {
                if (m_nodeDeviceRoot.Nodes.Count > 0)
                {
                    // Walks backwards so that removing node i does not shift the positions of
                    // nodes still to be visited.
                    for (int i = m_nodeDeviceRoot.Nodes.Count - 1; i >= 0; i--)
                    {
                        Node node = m_nodeDeviceRoot.Nodes[i];
                        m_nodeDeviceRoot.Nodes.Remove(node);
                        node.Dispose();
                        node = null;
                    }
                }
                m_nodeDeviceRoot.Dispose();
                m_nodeDeviceRoot = null;
            }
            if (m_nodeEntityRoot != null)
            {
                if (m_nodeEntityRoot.Nodes.Count > 0)
                {
                    for (int i = m_nodeEntityRoot.Nodes.Count - 1; i >= 0; i--)
                    {
                        Node node = m_nodeEntityRoot.Nodes[i];
                        m_nodeEntityRoot.Nodes.Remove(node);
                        node.Dispose();
                        node = null;
                    }
                }
                m_nodeEntityRoot.Dispose();
                m_nodeEntityRoot = null;
            }
            // Same backward removal as the tree loops: each grid is taken out of the list, then
            // disposed.
            for (int i = mLorderia_PropertyGridList.Count - 1; i >= 0; i--)
            {
                HM_PropertyGridView.PropertyGrid grid = mLorderia_PropertyGridList[i];
                mLorderia_PropertyGridList.Remove(grid);
                grid.Dispose();
                grid = null;
            }
        }

        public void Clear_Combobox()
        {
            // Empties both the item list and the edit text, so no stale entity name stays visible.
            comboBoxEx_EntityList.Items.Clear();
            comboBoxEx_EntityList.Text = "";
        }

        /// <summary>
        /// Records in fields that Space or Shift went down. This handler only sets the flags; it
        /// never clears them.
        /// </summary>
        private void advTree_ObjectList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                m_bSpaceKeyDown = true;
            }
            else if (e.KeyCode == Keys.ShiftKey)
            {
                m_ShiftKeyPress = true;
            }
        }

        /// <summary>
        /// 获取标刻图元的个数
        /// </summary>
        /// <returns></returns>
        public int GetMarkEntityCount()
        {
            // Asks the core for every entity across all layers and counts those with EnableMarking
            // set. The result is 0 when there are no entities.
            int markCount = 0;
            List<LorderiaShape> lstShape = new List<LorderiaShape>();
            m_core.GetAllEntities(ref lstShape);
            foreach (LorderiaShape shape in lstShape)
            {
                if (shape.EnableMarking)
                {
                    markCount++;
                }
            }
            return markCount;
        }

        private void markParameterControl1_Leave(object sender, EventArgs e)
        {
            // Any exception from applying parameters while focus leaves is shown in a message box
            // and does not propagate out of the event.
            try
            {
                markLaserParaApply();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// After the layer dialog closes, the current layer's MarkParameters are given to the first
        /// layer whose name equals the name the dialog returns. break stops at that first match if
        /// names repeat. The lookup runs however the dialog was closed, and when no name matches,
        /// nothing changes.
        /// </summary>
        private void buttonX_UseTo_Click(object sender, EventArgs e)
        {
            OblaTia.form.LaserParameterSet set = new OblaTia.form.LaserParameterSet(m_core.Get_Layers());
            set.ShowDialog();
            foreach (LorderiaLayer layer in m_core.Get_Layers())
            {
                if (set.getlayername() == layer.LayerName)
                {
                    layer.setParameters(m_core.GetCurrentLayer().MarkParameters);
                    break;
                }
            }
            set.Dispose();
        }

        /// <summary>
        /// Builds one list per layer, in the order GetObjectList(EN_ListType.LAYER) returns them,
        /// holding every shape of that layer. With jumpMark, barcode and text shapes are first
        /// passed through jumpNumForBarcode or jumpNumForText. They are added to the list either
        /// way.
        /// </summary>
        public void SetValueTo3D(bool jumpMark)
        {
            List<List<LorderiaShape>> shapeList2D = new List<List<LorderiaShape>>();
            List<LorderiaLayer> layerList = m_core.m_doc.GetObjectList(EN_ListType.LAYER);
            foreach (LorderiaLayer layer in layerList)
            {
                IList<LorderiaShape> layerShapes = layer.ShapeList;
                List<LorderiaShape> layerShape = new List<LorderiaShape>();

                foreach (LorderiaShape sp in layerShapes)
                {
                    if (jumpMark)
                    {
                        if (sp.ShapeType == LorderiaShapeType.Barcode)
                        {
                            jumpNumForBarcode(sp);
                        }

                        if (sp.ShapeType == LorderiaShapeType.Text)
                        {
                            jumpNumForText(sp);
                        }
                    }

                    layerShape.Add(sp);
                }

                shapeList2D.Add(layerShape);
            }
            // ShapeList2D is replaced with the new lists before getProjectDataFromModel is called
            // on from3D.
            from3D.ShapeList2D = shapeList2D;
            from3D.getProjectDataFromModel();
        }

        public void refresh3DDraw()
        {
            from3D.refreshView();
        }

        /// <summary>
        /// Sends only the shapes from Get_Current_List to the 3D view, grouped by layer. One empty
        /// slot is made per layer first, so that every layer index has a list even when that layer
        /// has no current shapes.
        /// </summary>
        public void Refresh3DSelectShapeData()
        {
            List<LorderiaShape> layerShape = m_HansZoomCtrl.Get_Current_List();
            from3D.ShapeList2D = new List<List<LorderiaShape>>();
            int count = m_HansZoomCtrl.GetCore().Get_Layers().Count;
            for (int i = 0; i < count; i++)
            {
                from3D.ShapeList2D.Add(new List<LorderiaShape>());
            }

            for (int j = 0; j < layerShape.Count; j++)
            {
                uint uLayerID = layerShape[j].LayerID;
                // The list index is the position of the shape's layer in the layer list, matching
                // the slots created above. The layer is found by ID, which a rename leaves alone.
                int nLayerNum = m_HansZoomCtrl.GetCore().Get_Layers().FindIndex(l => l.LayerID == uLayerID);
                // If no layer has the shape's LayerID, FindIndex gives -1, and this indexer throws
                // ArgumentOutOfRangeException. For example, with layer IDs [5, 9], a shape on
                // layer 9 goes into slot 1.
                from3D.ShapeList2D[nLayerNum].Add(layerShape[j]);
            }

            from3D.getProjectDataFromModel();
        }

        /// <summary>
        /// 获取3D参数
        /// </summary>
        public void GetSelect3DPointList(ref List<Layer3D> layerList)
        {
            // Replaces the caller's list with what from3D.Get3DModelUdmBin returns. Nothing is
            // added to the list that was passed in.
            layerList = from3D.Get3DModelUdmBin();
        }

        /// <summary>
        /// 获取3D参数
        /// </summary>
        public void GetSelect3DPointListForMarkPoint(ref List<Layer3D> layerList)
        {
            // Groups the current shapes by layer position in the same way as
            // Refresh3DSelectShapeData. It then calls getProjectDataFromModel before reading the
            // mark-point model, so the model is read from these shapes.
            List<LorderiaShape> layerShape = m_HansZoomCtrl.Get_Current_List();
            from3D.ShapeList2D = new List<List<LorderiaShape>>();
            int count = m_HansZoomCtrl.GetCore().Get_Layers().Count;
            for (int i = 0; i < count; i++)
            {
                from3D.ShapeList2D.Add(new List<LorderiaShape>());
            }

            for (int j = 0; j < layerShape.Count; j++)
            {
                uint uLayerID = layerShape[j].LayerID;
                int nLayerNum = m_HansZoomCtrl.GetCore().Get_Layers().FindIndex(l => l.LayerID == uLayerID);
                from3D.ShapeList2D[nLayerNum].Add(layerShape[j]);
            }

            from3D.getProjectDataFromModel();
            layerList = from3D.Get3DModelUdmBinForMarkPoint();
        }

        /// <summary>
        /// Tabs are told apart by their caption text. Opening 3D refreshes the view, switches to
        /// top view when HM_GlobalData.bMap is set, and sends all layer shapes without stepping
        /// their numbers. Opening 2D copies the 3D picture into the canvas and then unlocks the
        /// canvas image. nTabIndex becomes 1 for 3D and 0 for 2D, and any other caption leaves it
        /// unchanged.
        /// </summary>
        private void dotNetBarManager1_DockTabChange_1(object sender, DockTabChangeEventArgs e)
        {
            if (e.NewTab.Text == "3D")
            {
                from3D.refreshView();
                if (HM_GlobalData.bMap)
                {
                    from3D.SetTopViewMode();
                }

                //请求数据
                SetValueTo3D(false);
                nTabIndex = 1;
            }
            else if (e.NewTab.Text == "2D")
            {
                set3DPicTo2DView();
                m_HansZoomCtrl.UnlockCurrectImage();
                nTabIndex = 0;
            }
        }

        private void set3DPicTo2DView()
        {
            // Does nothing unless HM_GlobalData.BDisplay3DPicTo2DView is set. Get3DPicture fills
            // the origin point and the X and Y extents through its ref arguments, and all three go
            // to Set3DImage with the bitmap.
            if (HM_GlobalData.BDisplay3DPicTo2DView)
            {
                Bitmap bitmap;
                PointF point = default(PointF);
                float extents_X = 0f;
                float extents_Y = 0f;
                bitmap = from3D.Get3DPicture(ref point, ref extents_X, ref extents_Y);
                m_HansZoomCtrl.Set3DImage(bitmap, point, extents_X, extents_Y);
            }
        }

        private void advTree_VisionTemplateList_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            // The edited node's position among its siblings serves as the template position, and
            // the edited text becomes its new name.
            m_HansZoomCtrl.ChangedVisionTemplateNameList(e.Cell.Parent.Index, e.NewText);
        }

        private void advTree_VisionTemplateList_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            // Every node except the manager root may be renamed. Editing starts on the tree's
            // selected node.
            if (e.Node.Name != "node_VisionTemplateManager")
            {
                advTree_VisionTemplateList.SelectedNode.BeginEdit();
            }
        }

        private void buttonItem_ApplyTo_Click(object sender, EventArgs e)
        {
            // Same flow as buttonX_UseTo_Click: the current layer's parameters go to the first
            // layer whose name matches the one chosen in the dialog.
            OblaTia.form.LaserParameterSet set = new OblaTia.form.LaserParameterSet(m_core.Get_Layers());
            set.ShowDialog();
            foreach (LorderiaLayer layer in m_core.Get_Layers())
            {
                if (set.getlayername() == layer.LayerName)
                {
                    layer.setParameters(m_core.GetCurrentLayer().MarkParameters);
                    break;
                }
            }
            set.Dispose();
        }

        private void buttonItem_SaveParameter_Click(object sender, EventArgs e)
        {
            // Saves the current layer's parameter object through a save dialog.
            DefaultMarkParemeterStruct _evnInfoMarkPara = m_core.GetCurrentLayer().MarkParameters;
            Save_LaserParameter(_evnInfoMarkPara);
        }

        private void buttonItem_OpenParameter_Click(object sender, EventArgs e)
        {
            DefaultMarkParemeterStruct pStruct;
            // Errors from reading or deserializing, including a type rejected by
            // LaserParameterBinder, are shown and stop the load. A null result means the dialog
            // was cancelled, and nothing is changed.
            try
            {
                pStruct = Open_LaserParameter();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
            if (pStruct == null)
            {
                return;
            }
            LorderiaLayer lorderia = m_core.GetCurrentLayer();//获取当前图层指针
            // The loaded parameters are set on the layer and then on each shape in that layer.
            // Afterwards, the parameter panel is redrawn from them and enabled.
            lorderia.setParameters(pStruct);

            for (int i = 0; i < lorderia.shapeList.Count; i++)
            {
                lorderia.shapeList[i].setParameters(pStruct);
            }

            markParameter1.RefrehUI(pStruct);
            markParameter1.Enabled = true;
        }

        /// <summary>
        /// 将结构体DefaultMarkParemeterStruct 保存为文件
        /// </summary>
        /// <param name="LaserParameter"></param>
        public void Save_LaserParameter(DefaultMarkParemeterStruct LaserParameter)
        {
            // The file holds BinaryFormatter output, not INI text, whatever the extension.
            // FileMode.Create empties an existing file before it is written.
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.DefaultExt = "Ini";
            saveDlg.Title = "Save as Ini";
            saveDlg.Filter = "save files (*.Ini)|*.Ini|All files (*.*)|*.*";
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveDlg.FileName;
                System.IO.Stream stream = System.IO.File.Open(fileName, System.IO.FileMode.Create);
                BinaryFormatter binaryWrite = new BinaryFormatter();
                //序列与反序列的顺序要一至。
                binaryWrite.Serialize(stream, LaserParameter); // 保存标刻参数到文件
                stream.Close();
            }
        }  // public void Save_LaserParameter(DefaultMarkParemeterStruct LaserParameter)

        /// <summary>
        /// 将文件该成结构体DefaultMarkParemeterStruct 
        /// </summary>
        public DefaultMarkParemeterStruct Open_LaserParameter()
        {
            // Returns null when the dialog is cancelled. The binder limits which types the file
            // may produce. The cast throws InvalidCastException if the root object is of another
            // type, and the finally block closes the stream before any exception reaches the
            // caller.
            DefaultMarkParemeterStruct MarkPara = null;
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.DefaultExt = "Ini";
            openDlg.Title = "Load Parameter Ini";
            openDlg.Filter = "frame files (*.Ini)|*.Ini|All files (*.*)|*.*";
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                string fileName = openDlg.FileName;
                System.IO.Stream stream = System.IO.File.Open(fileName, System.IO.FileMode.Open);
                try
                {
                    BinaryFormatter binaryread = new BinaryFormatter();
                    binaryread.Binder = new LaserParameterBinder();
                    MarkPara = (DefaultMarkParemeterStruct)binaryread.Deserialize(stream);  // 读标刻参数
                }
                finally
                {
                    stream.Close();
                }
            }
            return MarkPara;
        }

        /// <summary>
        /// 获取当前控件允许状态
        /// </summary>
        public bool _GetCurrentModel()
        {
            // Reports whether the edit view dock item is currently displayed.
            return dockContainerItem_EditView.Displayed;
        }

        public void ReAddUserControl3D(UserControl3D user)
        {
        }

        private void ToolStripMenuItem_MoveUp_Click(object sender, EventArgs e)
        {
            // Applies the move to every layer in turn, then rebuilds the tree so it matches the
            // new shape order and selection.
            List<LorderiaLayer> layerList = m_core.Get_Layers();
            for (int i = 0; i < m_core.Get_Layers().Count; i++)
            {
                ShapeMoveUP(m_core.Get_Layers()[i]);
            }

            RefreshAllNode();
        }

        private void ToolStripMenuItem_MoveDown_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_core.Get_Layers().Count; i++)
            {
                ShapeMoveDown(m_core.Get_Layers()[i]);
            }

            RefreshAllNode();
        }

        private void ToolStripMenuItem_MoveTop_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_core.Get_Layers().Count; i++)
            {
                ShapeMoveTop(m_core.Get_Layers()[i]);
            }

            RefreshAllNode();
        }

        private void ToolStripMenuItem_MoveBottom_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_core.Get_Layers().Count; i++)
            {
                ShapeMoveBottom(m_core.Get_Layers()[i]);
            }

            RefreshAllNode();
        }

        /// <summary>
        /// Returns the positions of shapes with bSelect set, in ascending order. The move methods
        /// depend on that order when they take shapes out and put them back in.
        /// </summary>
        private List<int> GetSelectNodeIndex(List<LorderiaShape> shapeList)
        {
            List<int> lstIndex = new List<int>();

            for (int i = 0; i < shapeList.Count; i++)
            {
                if (shapeList[i].bSelect)
                {
                    lstIndex.Add(i);
                }
            }

            return lstIndex;
        }

        /// <summary>
        /// Gathers the selected shapes into one block, in their original order, starting one place
        /// above the first selected shape. If the first selected shape is already at index 0, the
        /// block starts at 0. For example, [A,B,C,D] with B and D selected gives [B,A,C,D], then
        /// [B,D,A,C]. Each step before selected index i removes and inserts at positions below i,
        /// so that index still finds its shape.
        /// </summary>
        private void ShapeMoveUP(LorderiaLayer layer)
        {
            List<int> selectIndexList = new List<int>();
            selectIndexList = GetSelectNodeIndex(layer.shapeList);
            if (selectIndexList.Count <= 0)
            {
                return;
            }
            int movIndex = selectIndexList[0];
            LorderiaShape shapeTemp = null;
            shapeTemp = layer.ShapeList[movIndex];
            bool atTop = false;
            if (movIndex > 0)
            {
                layer.ShapeList.RemoveAt(movIndex);
                layer.ShapeList.Insert(movIndex - 1, shapeTemp);
                layer.ShapeList[movIndex - 1].bSelect = true;
                atTop = false;
            }
            else
            {
                atTop = true;
            }

            if (selectIndexList.Count > 1)
            {
                for (int i = 1; i < selectIndexList.Count; i++)
                {
                    shapeTemp = null;
                    shapeTemp = layer.ShapeList[selectIndexList[i]];
                    layer.ShapeList.RemoveAt(selectIndexList[i]);
                    if (!atTop)
                    {
                        layer.ShapeList.Insert(movIndex + i - 1, shapeTemp);
                        layer.ShapeList[movIndex + i - 1].bSelect = true;
                    }
                    else
                    {
                        // At the top, the first shape stays at 0 and the rest pack after it. For
                        // example, [A,B,C,D] with A and C selected becomes [A,C,B,D].
                        layer.ShapeList.Insert(movIndex + i, shapeTemp);
                        layer.ShapeList[movIndex + i].bSelect = true;
                    }
                }
            }
        }

        /// <summary>
        /// The mirror of ShapeMoveUP. The last selected shape moves down one place unless it is
        /// already last, and the other selected shapes, from high index to low, pack directly above
        /// it. For example, [A,B,C,D] with A and C selected gives [A,B,D,C], then [B,D,A,C]. Every
        /// earlier step touches only positions above the current index, so that index stays valid.
        /// </summary>
        private void ShapeMoveDown(LorderiaLayer layer)
        {
            List<int> selectIndexList = new List<int>();
            selectIndexList = GetSelectNodeIndex(layer.shapeList);
            if (selectIndexList.Count <= 0)
            {
                return;
            }
            int movIndex = selectIndexList[selectIndexList.Count - 1];
            LorderiaShape shapeTemp = null;
            shapeTemp = layer.ShapeList[movIndex];
            bool atBottom = false;
            if (movIndex < layer.ShapeList.Count - 1)
            {
                layer.ShapeList.RemoveAt(movIndex);
                layer.ShapeList.Insert(movIndex + 1, shapeTemp);
                layer.ShapeList[movIndex + 1].bSelect = true;
                atBottom = false;
            }
            else
            {
                atBottom = true;
            }

            if (selectIndexList.Count > 1)
            {
                int movedCount = 0;
                for (int i = selectIndexList.Count - 2; i >= 0; i--)
                {
                    shapeTemp = null;
                    shapeTemp = layer.ShapeList[selectIndexList[i]];
                    layer.ShapeList.RemoveAt(selectIndexList[i]);
                    if (!atBottom)
                    {
                        layer.ShapeList.Insert(movIndex - movedCount, shapeTemp);
                        layer.ShapeList[movIndex - movedCount].bSelect = true;
                    }
                    else
                    {
                        // At the bottom, the last shape stays put and the rest pack above it. For
                        // example, [A,B,C,D] with B and D selected becomes [A,C,B,D].
                        layer.ShapeList.Insert(movIndex - movedCount - 1, shapeTemp);
                        layer.ShapeList[movIndex - movedCount - 1].bSelect = true;
                    }
                    movedCount++;
                }
            }
        }

        /// <summary>
        /// Moves the selected shapes, in order, to positions 0, 1, 2 and so on. For example,
        /// [A,B,C,D] with B and D selected gives [B,A,C,D], then [B,D,A,C]. Earlier removals and
        /// insertions all fall below the current index, so it stays valid.
        /// </summary>
        private void ShapeMoveTop(LorderiaLayer layer)
        {
            List<int> selectIndexList = new List<int>();
            selectIndexList = GetSelectNodeIndex(layer.shapeList);
            if (selectIndexList.Count <= 0)
            {
                return;
            }

            LorderiaShape shapeTemp = null;//shape对象

            if (selectIndexList.Count > 0)
            {
                for (int i = 0; i < selectIndexList.Count; i++)
                {
                    shapeTemp = null;
                    shapeTemp = layer.ShapeList[selectIndexList[i]];
                    layer.ShapeList.RemoveAt(selectIndexList[i]);
                    layer.ShapeList.Insert(i, shapeTemp);
                    layer.ShapeList[i].bSelect = true;
                }
            }
        }

        /// <summary>
        /// Working from the last selected shape back to the first, each shape goes to the end,
        /// minus the number already moved, so their relative order is kept. For example, [A,B,C,D]
        /// with A and C selected gives [A,B,D,C], then [B,D,A,C]. After a removal the list holds
        /// endPos - 1 items, so inserting at endPos - 1 - movedCount is within range.
        /// </summary>
        private void ShapeMoveBottom(LorderiaLayer layer)
        {
            List<int> selectIndexList = new List<int>();
            selectIndexList = GetSelectNodeIndex(layer.shapeList);
            if (selectIndexList.Count <= 0)
            {
                return;
            }

            LorderiaShape shapeTemp = null;//shape对象

            int endPos = layer.ShapeList.Count;
            int movedCount = 0;
            for (int i = selectIndexList.Count - 1; i >= 0; i--)
            {
                shapeTemp = null;
                shapeTemp = layer.ShapeList[selectIndexList[i]];
                layer.ShapeList.RemoveAt(selectIndexList[i]);
                layer.ShapeList.Insert(endPos - 1 - movedCount, shapeTemp);
                layer.ShapeList[endPos - 1 - movedCount].bSelect = true;
                movedCount++;
            }
        }

        /// <summary>
        /// 刷新图元列表
        /// </summary>
        private void RefreshAllNode()
        {
            // Assumes the children of the ObjectRoot node line up with the layer list by position.
            // Each layer's shape nodes are rebuilt from its current ShapeList, with the shape ID
            // as DataKey and the shape type as TagString, and every checkbox is set to checked.
            // BeginUpdate and EndUpdate bracket the rebuild.
            Node rootNode = advTree_ObjectList.FindNodeByDataKey("ObjectRoot");
            List<LorderiaLayer> layerList = m_core.Get_Layers();
            advTree_ObjectList.SelectedNodes.Clear();
            advTree_ObjectList.BeginUpdate();
            for (int i = 0; i < layerList.Count; i++)
            {
                ///清空下面所有节点
                rootNode.Nodes[i].Nodes.Clear();

                LorderiaShape sp = null;
                for (int j = 0; j < layerList[i].ShapeList.Count; j++)
                {
                    sp = layerList[i].ShapeList[j];
                    DevComponents.AdvTree.Node shpNode = new DevComponents.AdvTree.Node();
                    shpNode.DataKey = sp.GetID();
                    shpNode.Text = sp.GetShapeName();
                    shpNode.TagString = sp.ShapeType.ToString();
                    shpNode.CheckBoxVisible = true;
                    shpNode.Checked = true;
                    rootNode.Nodes[i].Nodes.Add(shpNode);
                    if (sp.bSelect)
                    {
                        // The node just added sits at index j, so shapes with bSelect set are
                        // selected again in the rebuilt tree.
                        advTree_ObjectList.SelectedNodes.Add(rootNode.Nodes[i].Nodes[j]);
                    }

                    // Runs once per shape, so a layer with no shapes is not expanded.
                    rootNode.Nodes[i].ExpandAll();
                }
            }
            advTree_ObjectList.EndUpdate();
            m_HansZoomCtrl.Refresh();
        }

        public void SetUserPermission(UserType user)
        {
            // Administrator enables the parameter panel and NomalUser disables it. Any other user
            // type leaves the panel as it was.
            switch (user)
            {
                case UserType.Administrator:
                    markParameter1.Enabled = true;
                    break;
                case UserType.NomalUser:
                    markParameter1.Enabled = false;
                    break;
            }
            // The canvas takes the mouse for every user type but the one whose parameters are withheld.
            m_HansZoomCtrl.SetUserPerm(user != UserType.NomalUser);
        }

        public HM_PropertyGridView.PropertyGrid GetCurrectGrid()
        {
            return mCurrect_Grid;
        }

        /// <summary>
        /// Turns the parameter panel, panelEx1 and canvas input on or off together.
        /// </summary>
        public void SetUserPerm(bool enable)
        {
            markParameter1.Enabled = enable;
            panelEx1.Enabled = enable;
            m_HansZoomCtrl.SetUserPerm(enable);
        }

        private void markParameter1_Leave(object sender, EventArgs e)
        {
            //设置参数不用响应修改状态
            m_userChange = false;

            markLaserParaApply();

            m_HansZoomCtrl.Focus();

            // Set back to true once the parameters are applied and focus has returned to the
            // canvas.
            m_userChange = true;
        }

        private void buttonX_Apply_Click(object sender, EventArgs e)
        {
            // Applies the parameters and returns focus to the canvas. Unlike markParameter1_Leave,
            // it leaves m_userChange as it is.
            markLaserParaApply();

            m_HansZoomCtrl.Focus();
        }
    }
}
