using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DrataTix;
using FenneLin;
using FenneLin.Shapes3D;
using JalraNex;
using Lorderia.Framework.Shapes;
using Xunit;

namespace Tests.Part021
{
    public class JalraNexTests
    {
        static string Base { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>The main window as the start makes it, with its first document.</summary>
        internal static frmMain StartMainWindow()
        {
            Directory.CreateDirectory(Path.Combine(Base, "LaserInfo"));
            frmMain main = new frmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        internal static LorderiaShape AddCircle(frmCadDoc doc, double x, double y, double radius)
        {
            LorderiaShape circle = new HM_Circle2D(doc.m_HansZoomCtrl);
            ((HM_Circle2D)circle).CenterPoint = new LorderiaPoint(x, y);
            ((HM_Circle2D)circle).Radius = radius;
            Assert.True(doc.m_core.AddNewEntity(ref circle));
            return circle;
        }

        /// <summary>A text of the content given, in DejaVu Sans 10, laid out at (x, y).</summary>
        internal static HM_Text2D MakeText(UserControl_ZoomView view, string content, float x, float y)
        {
            HM_Text2D text = new HM_Text2D(view, content);
            OblaTia.Interface.TTF_Info ttf = text.getTTFInfo();
            ttf.fontType = "DejaVu Sans";
            ttf.fontSize = 10;
            ttf.strEdit = content;
            ttf.PatternDataList = new List<Lorderia.Framework.Hatch.HatchPattern>();
            text.setTTFInfo(ttf);
            Assert.True(new HM_TTF(view).Do_TTF_Hatch(ref text, content, x, y));
            return text;
        }

        /// <summary>A sphere of the radius given on the document's 3D tab, as Model Add makes it.</summary>
        static LorderiaSphere3D AddSphere(frmCadDoc doc, float radius)
        {
            LorderiaSphere3D sphere = new LorderiaSphere3D { Radius = radius };
            sphere.InitData();
            sphere.RefreshData();
            sphere.CalVertexValue();
            doc.from3D.ModelShapeList.Add(sphere);
            return sphere;
        }

        static List<LorderiaShape> Shapes(frmCadDoc doc)
        {
            List<LorderiaShape> shapes = new List<LorderiaShape>();
            doc.m_core.GetAllEntities(ref shapes);
            return shapes;
        }

        // New document, a circle drawn into it, Save As .hsd; the program started with that file
        // opens it with the circle.
        [Fact]
        public void SavedDocumentOpensWithItsShapes()
        {
            string file = Path.Combine(Base, "part021_doc.hsd");
            File.Delete(file);
            frmMain main = StartMainWindow();
            frmMain second = null;
            try
            {
                AddCircle(main.GetCurrentDoc(), 3, 4, 5);
                // a save into a folder that is not there fails, and the document stays listed
                Assert.Throws<TargetInvocationException>(() => Call(main, "Save_DocumentNew", Path.Combine(Base, "part021_none", "doc.hsd")));
                Assert.Single(main.GetDocmomentList());
                Call(main, "Save_DocumentNew", file);

                second = new frmMain(file);
                frmCadDoc opened = Assert.Single(second.GetDocmomentList());
                Assert.Equal("part021_doc.hsd", opened.Doc_Name);
                HM_Circle2D read = Assert.IsType<HM_Circle2D>(Assert.Single(Shapes(opened)));
                Assert.Equal(5, read.Radius, 6);
                Assert.Equal(3, read.CenterPoint.X, 6);
                Assert.Equal(4, read.CenterPoint.Y, 6);

                // a file that holds another object than a document is refused by its type
                string other = Path.Combine(Base, "part021_other.hsd");
                using (FileStream fs = File.Create(other))
                    new BinaryFormatter().Serialize(fs, new System.Collections.Hashtable());
                string shown = null;
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown = (string)Get(box, "msgbox_text");
                        box.Close();
                    }
                };
                answer.Start();
                Call(second, "Open_DocumentNew", other);
                answer.Stop();
                Assert.Contains("Type not allowed: System.Collections.Hashtable", shown);
                Assert.Single(second.GetDocmomentList());
            }
            finally
            {
                main.Dispose();
                if (second != null) second.Dispose();
            }
        }

        // Save UDM in the plain 2D mode: the document's job goes to a .bin file with the circle's
        // instruction, and the card takes it.
        [Fact]
        public void SavedUdmJobIsTakenByTheCard()
        {
            string file = Path.Combine(Base, "part021_job.bin");
            frmMain main = StartMainWindow();
            int saveMode = GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode;
            GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 0;
            try
            {
                AddCircle(main.GetCurrentDoc(), 3, 4, 5);
                Assert.True((bool)Call(main, "saveUdm", file));

                byte[] job = File.ReadAllBytes(file);
                Assert.Equal(0x5A5AA5A5u, BitConverter.ToUInt32(job, 0));
                Assert.Equal(job.Length, BitConverter.ToInt32(job, 4));
                // among the instructions (8 bytes each), the circle's (opcode 0x72) with its radius
                int ins = (int)BitConverter.ToUInt32(job, 16), insLen = (int)BitConverter.ToUInt32(job, 20);
                int data = (int)BitConverter.ToUInt32(job, 24);
                int circle = -1;
                for (int i = 0; i < insLen; i += 8)
                    if (job[ins + i + 1] == 0x72) circle = i;
                Assert.True(circle >= 0);
                Assert.Equal(5f, BitConverter.ToSingle(job, data + BitConverter.ToInt32(job, ins + circle + 4) + 20));

                HM_CSComm.clsDeviceManager card = (HM_CSComm.clsDeviceManager)Get(main, "m_clsDeviceManager");
                Assert.Equal(0, card.HM_StreamDownloadStart_DDR_UDM(file, 0, main.Handle, 1));
            }
            finally
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = saveMode;
                main.Dispose();
            }
        }

        // Save UDM of a sliced model (save mode 1): each slice outline of the 3D tab's model is one
        // 3D polyline (0x71) of its points, enlarged for their height as the lens needs, each with the
        // focus value that the 3D calibration gives for its distance.
        [Fact]
        public void SavedUdmOfASlicedModelHoldsEachSliceAsA3DPolyline()
        {
            string file = Path.Combine(Base, "part021_slices.bin");
            frmMain main = StartMainWindow();
            int saveMode = GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode;
            float jumpExtend = GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen;
            GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 1;
            GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = 0;
            try
            {
                frmCadDoc doc = main.GetCurrentDoc();
                LorderiaSphere3D sphere = AddSphere(doc, 5);
                // the slice settings as the 3D tab's Slice dialog gives them: two slices by count,
                // outlines only, into the document's first layer
                sphere.sliceProperty.sliceEnable = true;
                sphere.sliceProperty.selectFlag = 0;
                sphere.sliceProperty.sliceNum = 2;
                sphere.sliceProperty.bHatchEnable = false;
                sphere.sliceProperty.layerName = doc.m_core.Get_Layers()[0].LayerName;
                Call(doc.from3D, "generateSliceData", sphere, null);
                List<Polyline3D> outlines = sphere.SliceLayers.SelectMany(layer => layer.PolylineList).ToList();
                Assert.Equal(2, outlines.Count);

                Assert.True((bool)Call(main, "saveUdm", file));

                byte[] job = File.ReadAllBytes(file);
                int ins = (int)BitConverter.ToUInt32(job, 16), insLen = (int)BitConverter.ToUInt32(job, 20);
                int data = (int)BitConverter.ToUInt32(job, 24);
                List<int> polylines = new List<int>();
                for (int i = 0; i < insLen; i += 8)
                    if (job[ins + i + 1] == 0x71) polylines.Add(i);
                Assert.Equal(outlines.Count, polylines.Count);

                EvdeVio.Object.Dialog.CalibrateParameter3D cal = new OblaTia.form.Adjust_3D().Get3DCalibrateParameter();
                double d = cal.m_BaseFocalDistance, lens = cal.m_XYLensSpace;
                for (int k = 0; k < outlines.Count; k++)
                {
                    List<PointF3D> points = outlines[k].Vertices;
                    Assert.Equal(points.Count, BitConverter.ToUInt16(job, ins + polylines[k] + 2));
                    int at = data + BitConverter.ToInt32(job, ins + polylines[k] + 4);
                    for (int n = 0; n < points.Count; n++, at += 16)
                    {
                        PointF3D p = points[n];
                        Assert.Equal(p.X * (d + lens) / (d + lens - p.Z), BitConverter.ToSingle(job, at), 3);
                        Assert.Equal(p.Y * d / (d - p.Z), BitConverter.ToSingle(job, at + 4), 3);
                        double dist = Math.Sqrt(p.X * p.X + p.Y * p.Y + (d - p.Z) * (d - p.Z)), focus = -cal.m_MotorOffset;
                        for (int j = 0; j < 7; j++) focus += cal.m_parameterArray[j] * Math.Pow(dist, j);
                        Assert.Equal(4 * Math.Max(-4, Math.Min(4, focus)), BitConverter.ToSingle(job, at + 8), 3);
                    }
                }
            }
            finally
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = saveMode;
                GlobalManager.HM_GlobalData._SystemParam.JumpExtendLen = jumpExtend;
                main.Dispose();
            }
        }

        // Save UDM in the 3D mode (save mode 2): the 2D tab's circle, projected onto the 3D tab's sphere, is
        // one 3D polyline (0x71) of points on the sphere's surface.
        [Fact]
        public void SavedUdmIn3DModeHoldsTheShapesProjectedOntoTheModel()
        {
            string file = Path.Combine(Base, "part021_projected.bin");
            frmMain main = StartMainWindow();
            int saveMode = GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode;
            GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 2;
            try
            {
                frmCadDoc doc = main.GetCurrentDoc();
                LorderiaSphere3D sphere = AddSphere(doc, 10);
                AddCircle(doc, 0, 0, 3);

                Assert.True((bool)Call(main, "saveUdm", file));

                Polyline3D projected = Assert.Single(Assert.Single(doc.from3D.Get3DModelUdmBin().Where(layer => layer.PolylineList.Count > 0)).PolylineList);
                Assert.All(projected.Vertices, p => Assert.InRange(p.Z - Math.Sqrt(100 - p.X * p.X - p.Y * p.Y), -0.2, 0.2));
                byte[] job = File.ReadAllBytes(file);
                int ins = (int)BitConverter.ToUInt32(job, 16), insLen = (int)BitConverter.ToUInt32(job, 20);
                List<int> polylines = new List<int>();
                for (int i = 0; i < insLen; i += 8)
                    if (job[ins + i + 1] == 0x71) polylines.Add(i);
                Assert.Equal(projected.Vertices.Count, BitConverter.ToUInt16(job, ins + Assert.Single(polylines) + 2));
            }
            finally
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = saveMode;
                main.Dispose();
            }
        }

        // The Home tab's Group button joins the selected shapes into one group.
        [Fact]
        public void HomeGroupButtonGroupsTheSelection()
        {
            frmMain main = StartMainWindow();
            try
            {
                frmCadDoc doc = main.GetCurrentDoc();
                AddCircle(doc, 0, 0, 2);
                AddCircle(doc, 10, 0, 2);
                // the object tree takes the shapes as it does for an opened document
                Call(doc, "addOpenNodes");
                doc.m_HansZoomCtrl.SetTool_SelectAll(0);
                Call(main, "buttonItem16_Group_Click", main, EventArgs.Empty);

                LorderiaShape group = Assert.Single(Shapes(doc));
                Assert.Equal(LorderiaShapeType.Group, group.ShapeType);
            }
            finally
            {
                main.Dispose();
            }
        }

        // On a new machine, the Mark parameters pane shows the fields of the laser in the system
        // settings that ship with the program: speed, power, frequency, the delays, repeat count.
        [Fact]
        public void MarkParametersPaneShowsTheMarkingFields()
        {
            frmMain main = StartMainWindow();
            try
            {
                Control pane = (Control)Get(main.GetCurrentDoc(), "markParameter1");
                foreach (string box in new[] { "textBox_MarkSpeed", "textBox_power", "textBox_pulsePeriod", "textBox_MarkDelay", "textBox_JumpDelay", "textBox_laserOnDelay", "textBox_MarkTime" })
                    Assert.Single(pane.Controls.Find(box, true));
            }
            finally
            {
                main.Dispose();
            }
        }

        // A layer clicked in the object tree, given its speed and repeat count in the pane and applied
        // twice, keeps them and stays off "use parent"; clicked again after another layer, the pane
        // shows them; saved and opened again, Save UDM loops the layer's circle 4 times.
        [Fact]
        public void AppliedLayerParametersStayTheLayers()
        {
            string file = Path.Combine(Base, "part021_layers.hsd");
            File.Delete(file);
            frmMain main = StartMainWindow();
            frmMain reopened = null;
            try
            {
                frmCadDoc doc = main.GetCurrentDoc();
                AddCircle(doc, 0, 0, 2);
                var tree = (DevComponents.AdvTree.AdvTree)Get(doc, "advTree_ObjectList");
                Control pane = (Control)Get(doc, "markParameter1");
                LorderiaLayer first = doc.m_core.Get_Layers()[0], second = doc.m_core.Get_Layers()[1];
                Call(doc, "_ProcessShapeMouseDown", tree.FindNodeByDataKey(first.LayerID.ToString()), null);
                pane.Controls.Find("textBox_MarkSpeed", true)[0].Text = "555";
                pane.Controls.Find("textBox_MarkTime", true)[0].Text = "4";
                Call(doc, "buttonX_Apply_Click", doc, EventArgs.Empty);
                Call(doc, "buttonX_Apply_Click", doc, EventArgs.Empty);

                Assert.False(first.MarkParameters.m_bUseParentSetting);
                Assert.Equal(555, first.MarkParameters.m_LaserPropritesStruct.m_markSpeed);
                Assert.Equal(4, first.MarkParameters.m_LaserPropritesStruct.m_repeatCount);
                Call(doc, "_ProcessShapeMouseDown", tree.FindNodeByDataKey(second.LayerID.ToString()), null);
                Call(doc, "_ProcessShapeMouseDown", tree.FindNodeByDataKey(first.LayerID.ToString()), null);
                Assert.Equal("555", pane.Controls.Find("textBox_MarkSpeed", true)[0].Text);
                Call(main, "Save_DocumentNew", file);

                reopened = new frmMain(file);
                reopened.Show();
                Application.DoEvents();
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 0;   // the plain 2D mode; each window start reads it again
                string bin = Path.Combine(Base, "part021_layers.bin");
                Assert.True((bool)Call(reopened, "saveUdm", bin));
                byte[] job = File.ReadAllBytes(bin);
                int ins = BitConverter.ToInt32(job, 16), insLen = BitConverter.ToInt32(job, 20);
                List<uint> loops = new List<uint>();
                // a loop's head sets the Recycle register (10) to its count; ops 0x40 and 0x41 take 16 bytes
                for (int i = 0; i < insLen; i += job[ins + i + 1] == 0x40 || job[ins + i + 1] == 0x41 ? 16 : 8)
                    if (job[ins + i + 1] == 0x11 && job[ins + i + 3] == 10) loops.Add(BitConverter.ToUInt32(job, ins + i + 4));
                Assert.Equal(new uint[] { 4 }, loops);
            }
            finally
            {
                main.Dispose();
                if (reopened != null) reopened.Dispose();
            }
        }

        // A circle's node dragged in the object tree onto another layer's node moves the circle into
        // that layer.
        [Fact]
        public void CircleDraggedInTheTreeMovesToTheOtherLayer()
        {
            frmMain main = StartMainWindow();
            try
            {
                frmCadDoc doc = main.GetCurrentDoc();
                LorderiaShape circle = AddCircle(doc, 0, 0, 2);
                Call(doc, "addOpenNodes");
                var tree = (DevComponents.AdvTree.AdvTree)Get(doc, "advTree_ObjectList");
                LorderiaLayer target = doc.m_core.Get_Layers().First(layer => layer.LayerID != circle.LayerID);
                System.Drawing.Rectangle onto = tree.FindNodeByDataKey(target.LayerID.ToString()).Bounds;
                System.Drawing.Point at = tree.PointToScreen(new System.Drawing.Point(onto.X + 2, onto.Y + onto.Height / 2));
                DragEventArgs drop = new DragEventArgs(new DataObject(tree.FindNodeByDataKey(circle.GetID() + "")), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { drop });

                Assert.Same(circle, Assert.Single(Shapes(doc)));
                Assert.Equal(target.LayerID, circle.LayerID);
                Assert.Contains(circle, target.ShapeList);
            }
            finally
            {
                main.Dispose();
            }
        }

        // A text given new content in the canvas's double-click Edit-text dialog, then on its panel (a
        // serial number added) and applied, then renamed from the canvas's menu: its node in the object
        // tree shows each new name at once.
        [Fact]
        public void ObjectTreeShowsATextsNewContentAndItsRenameAtOnce()
        {
            frmMain main = StartMainWindow();
            try
            {
                frmCadDoc doc = main.GetCurrentDoc();
                LorderiaShape shape = MakeText(doc.m_HansZoomCtrl, "QW34", 0, 0);
                Assert.True(doc.m_core.AddNewEntity(ref shape));
                Call(doc, "addOpenNodes");
                DevComponents.AdvTree.Node layer = ((DevComponents.AdvTree.AdvTree)Get(doc, "advTree_ObjectList")).FindNodeByDataKey("ObjectRoot").Nodes[0];
                doc.m_HansZoomCtrl.SetTool_SelectAll(0);
                Assert.Equal("QW34", layer.Nodes[0].Text);

                Tests.Part017.PropertyGridViewTests.WhenShown<EvdeVio.Object.Dialog.EditTextForm>(form =>
                {
                    ((TextBox)Get(form, "textBoxX_Input")).Text = "ZZ56";
                    Call(form, "buttonX_Ok_Click", form, EventArgs.Empty);
                });
                Call(doc.m_HansZoomCtrl, "pictureBox_Canvas_DoubleClick", doc.m_HansZoomCtrl, EventArgs.Empty);
                Assert.Equal("ZZ56", layer.Nodes[0].Text);

                Tests.Part017.PropertyGridViewTests.WhenShown<HM_PropertyGridView.HM_PropertyGrid.FromJumpNumber>(dialog =>
                {
                    Control page = (Control)Get(dialog, "userControlJumpNumber1");
                    ((TextBox)Get(page, "textBoxX_StartPoint")).Text = "100";
                    ((TextBox)Get(page, "textBoxX_appendPrifix")).Text = "0";
                    ((Button)Get(dialog, "button_OK")).PerformClick();
                });
                Tests.Part017.PropertyGridViewTests.Click(Get(doc, "mCurrect_Grid"), "button_Add_Click");
                Call(doc, "buttonX_SetValue_Click", doc, EventArgs.Empty);
                Assert.Equal("000100", layer.Nodes[0].Text);

                Tests.Part017.PropertyGridViewTests.WhenShown<DrataTix.FuncForm.RenameForm>(form =>
                {
                    ((TextBox)Get(form, "textBox_Name")).Text = "Lid";
                    Call(form, "button_OK_Click", form, EventArgs.Empty);
                });
                doc.m_HansZoomCtrl.ShapeRename();
                Assert.Equal("Lid_000100", layer.Nodes[0].Text);
            }
            finally
            {
                main.Dispose();
            }
        }

        // Four documents open, the first unsaved and the second saved; Save As of the fourth ends
        // without an error and lists its file, so opening that file again opens no fifth document.
        [Fact]
        public void SaveAsAmongSeveralDocumentsListsTheFileAsOpen()
        {
            string saved = Path.Combine(Base, "part021_second.hsd"), file = Path.Combine(Base, "part021_fourth.hsd");
            File.Delete(saved);
            File.Delete(file);
            frmMain main = StartMainWindow();
            try
            {
                Call(main, "buttonItem_NewDoc_Click", main, EventArgs.Empty);
                Application.DoEvents();
                Call(main, "Save_DocumentNew", saved);
                Call(main, "buttonItem_NewDoc_Click", main, EventArgs.Empty);
                Call(main, "buttonItem_NewDoc_Click", main, EventArgs.Empty);
                Application.DoEvents();
                Call(main, "Save_DocumentNew", file);

                Call(main, "Open_DocumentNew", file);
                Assert.Equal(4, main.GetDocmomentList().Count);
                Assert.Equal("part021_fourth.hsd", main.GetCurrentDoc().Doc_Name);
            }
            finally
            {
                main.Dispose();
            }
        }

        // The second and third layers deleted in the object tree come back in their places with two
        // undos.
        [Fact]
        public void DeletedLayersComeBackInTheirPlacesOnUndo()
        {
            frmMain main = StartMainWindow();
            try
            {
                frmCadDoc doc = main.GetCurrentDoc();
                var tree = (DevComponents.AdvTree.AdvTree)Get(doc, "advTree_ObjectList");
                List<LorderiaLayer> layers = doc.m_core.Get_Layers().ToList();
                foreach (int i in new[] { 1, 2 })
                {
                    tree.SelectedNode = tree.FindNodeByDataKey(layers[i].LayerID.ToString());
                    Call(doc, "_ProcessDeleteNode", doc, EventArgs.Empty);
                }
                Assert.Single(doc.m_core.Get_Layers());
                doc.UnDo();
                doc.UnDo();
                Assert.Equal(layers, doc.m_core.Get_Layers());
                Assert.Equal(layers.Select(layer => layer.LayerName), tree.FindNodeByDataKey("ObjectRoot").Nodes.Cast<DevComponents.AdvTree.Node>().Select(node => node.Text));
            }
            finally
            {
                main.Dispose();
            }
        }

        // With ten layers, a circle selected in the tenth goes to the tenth layer's list of the 3D
        // tab's selected shapes.
        [Fact]
        public void SelectedShapeOfTheTenthLayerGoesToItsListFor3D()
        {
            frmMain main = StartMainWindow();
            try
            {
                frmCadDoc doc = main.GetCurrentDoc();
                while (doc.m_core.Get_Layers().Count < 10)
                    Call(doc, "buttonItem_AddLayer_Click", doc, EventArgs.Empty);
                LorderiaShape circle = AddCircle(doc, 0, 0, 2);
                doc.m_HansZoomCtrl.SetTool_SelectAll(0);
                doc.Refresh3DSelectShapeData();
                Assert.Same(circle, Assert.Single(doc.from3D.ShapeList2D[9]));
            }
            finally
            {
                main.Dispose();
            }
        }

        // The Windows tab lists the open documents by name; clicking the first one's item makes it the
        // active document again, with its item checked.
        [Fact]
        public void WindowsTabItemSwitchesTheActiveDocument()
        {
            frmMain main = StartMainWindow();
            try
            {
                frmCadDoc first = main.GetCurrentDoc();
                Call(main, "buttonItem_NewDoc_Click", main, EventArgs.Empty);
                Application.DoEvents();
                Assert.NotSame(first, main.GetCurrentDoc());

                var items = (List<DevComponents.DotNetBar.ButtonItem>)Get(main, "Item_List");
                Call(main, "buttonItem_Click", items[0], EventArgs.Empty);
                Application.DoEvents();
                Assert.Same(first, main.GetCurrentDoc());
                Assert.True(items[0].Checked);
                Assert.False(items[1].Checked);
            }
            finally
            {
                main.Dispose();
            }
        }

        // The canvas of the document that the started main window makes takes the mouse: two clicks
        // with the line tool draw a line.
        [Fact]
        public void CanvasOfTheStartedMainWindowTakesADrawnLine()
        {
            frmMain main = StartMainWindow();
            try
            {
                UserControl_ZoomView canvas = main.GetCurrentDoc().m_HansZoomCtrl;
                canvas.SetTool_InsertEntity(LorderiaShapeType.Line);
                foreach (int x in new[] { 100, 200 })
                {
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, x, 150, 0);
                    Call(canvas, "pictureBox_Canvas_MouseDown", canvas, click);
                    Call(canvas, "pictureBox_Canvas_MouseUp", canvas, click);
                }
                Assert.IsType<HM_Line2D>(Assert.Single(Shapes(main.GetCurrentDoc())));
            }
            finally
            {
                main.Dispose();
            }
        }

        /// <summary>Runs <paramref name="job"/> in a new domain whose entry is the empty program in
        /// <paramref name="dir"/>, as at a start of the program: the settings provider takes the
        /// program's config and the folder of its user.config from the entry assembly.</summary>
        static AppDomain RunStarted(List<AppDomain> runs, string dir, CrossAppDomainDelegate job)
        {
            AppDomain started = AppDomain.CreateDomain("start", null, new AppDomainSetup { ApplicationBase = Base });
            runs.Add(started);
            started.ExecuteAssembly(dir + "Start.exe");
            started.DoCallBack(job);
            return started;
        }

        static object Settings(string member, params object[] value)
        {
            Type settings = typeof(frmMain).Assembly.GetType("JalraNex.Properties.Settings");
            object current = settings.GetProperty("Default").GetValue(null);
            if (member == "Save") return settings.GetMethod("Save").Invoke(current, null);
            if (value.Length > 0) settings.GetProperty(member).SetValue(current, value[0]);
            return settings.GetProperty(member).GetValue(current);
        }

        // a start: the culture that it sets from the saved language, and the saved laser type
        static void Started()
        {
            AppDomain.CurrentDomain.SetData("Culture", new System.Globalization.CultureInfo((string)Settings("Language")).Name);
            AppDomain.CurrentDomain.SetData("LaserType", Settings("LaserType"));
        }

        // System Settings saves the laser type chosen
        static void ChooseLaserType()
        {
            Started();
            Settings("LaserType", 2);
            Settings("Save");
        }

        // Language ▸ Chinese saves the language, then restarts the program
        static void SwitchToChinese()
        {
            Started();
            Settings("Language", "zh-Hans");
            Settings("Save");
        }

        // Settings saved in one run of the program, with the program's own app.config, are the ones
        // that the next start reads; a setting that was never chosen keeps its default.
        [Fact]
        public void SavedSettingsAreTheNextStarts()
        {
            string dir = Path.Combine(Base, "part021_settings") + Path.DirectorySeparatorChar;
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            AssemblyBuilder start = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Start"), AssemblyBuilderAccess.Save, dir);
            TypeBuilder type = start.DefineDynamicModule("Start", "Start.exe").DefineType("Start");
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            start.SetEntryPoint(main);
            start.Save("Start.exe");
            File.Copy(Base + "JalraNex.exe.config", dir + "Start.exe.config");
            // the user.config goes below the test's folder
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir + "home");
            List<AppDomain> runs = new List<AppDomain>();
            try
            {
                RunStarted(runs, dir, ChooseLaserType);
                Assert.Equal("en-US", RunStarted(runs, dir, SwitchToChinese).GetData("Culture"));
                AppDomain next = RunStarted(runs, dir, Started);
                Assert.Equal("zh-Hans", next.GetData("Culture"));
                Assert.Equal(2, next.GetData("LaserType"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
                runs.ForEach(AppDomain.Unload);
            }
        }

        static void DrawCanvas(UserControl_ZoomView canvas)
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(200, 200))
            {
                object[] graphics = { System.Drawing.Graphics.FromImage(bitmap) };
                canvas.GetType().GetMethod("_DrawAll_Canvas", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(canvas, graphics);
            }
        }

        // Insert Text: once the text dialog is confirmed, one click on the canvas places the text
        // there and adds it to the document.
        [Fact]
        public void InsertedTextIsPlacedWithOneClick()
        {
            frmMain main = StartMainWindow();
            try
            {
                UserControl_ZoomView canvas = main.GetCurrentDoc().m_HansZoomCtrl;
                // what _ProcessGenerateText keeps from the confirmed dialog
                OblaTia.Interface.TTF_Info ttf = new HM_Text2D(canvas, "AB").getTTFInfo();
                ttf.fontType = "DejaVu Sans";
                ttf.fontSize = 10;
                ttf.strEdit = "AB";
                ttf.PatternDataList = new List<Lorderia.Framework.Hatch.HatchPattern>();
                HM_Text2D text = new HM_Text2D(canvas, "AB");
                text.setTTFInfo(ttf);
                canvas.GetType().GetField("ttfInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(canvas, ttf);
                canvas.GetType().GetField("m_theText2D", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(canvas, text);
                canvas.SetTool_InsertEntity(LorderiaShapeType.Text);

                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 150, 150, 0);
                Call(canvas, "pictureBox_Canvas_MouseDown", canvas, click);
                Call(canvas, "pictureBox_Canvas_MouseUp", canvas, click);
                Assert.Same(text, Assert.Single(Shapes(main.GetCurrentDoc())));
                Assert.Equal(canvas.GetValueFromPixelX(150), text.X, 2);
            }
            finally
            {
                main.Dispose();
            }
        }

        // A rectangle in a document opened from .hsd is dragged: the canvas draws it while it moves.
        [Fact]
        public void RectangleOfAnOpenedDocumentIsDrawnWhileDragged()
        {
            string file = Path.Combine(Base, "part021_rectangle.hsd");
            File.Delete(file);
            frmMain main = StartMainWindow();
            frmMain second = null;
            try
            {
                frmCadDoc doc = main.GetCurrentDoc();
                HM_Rectangle2D drawn = new HM_Rectangle2D(doc.m_HansZoomCtrl);
                doc.m_HansZoomCtrl.EditMode = EEditMode.Insert;
                drawn.OnLButtonDown(0, new LORDERIA.ObjectLibrary.PointVal_t(0, 0));
                Assert.True(drawn.OnLButtonDown(1, new LORDERIA.ObjectLibrary.PointVal_t(10, 5)));
                LorderiaShape shape = drawn;
                Assert.True(doc.m_core.AddNewEntity(ref shape));
                Call(main, "Save_DocumentNew", file);

                second = new frmMain(file);
                frmCadDoc opened = Assert.Single(second.GetDocmomentList());
                HM_Rectangle2D read = Assert.IsType<HM_Rectangle2D>(Assert.Single(Shapes(opened)));
                read.Edit_Start();
                read.Edit_DoPan(5, 0);
                DrawCanvas(opened.m_HansZoomCtrl);
                read.Edit_End();
                Assert.Equal(15, read.Vertices.Max(p => p.X), 3);
            }
            finally
            {
                main.Dispose();
                if (second != null) second.Dispose();
            }
        }

        // A barcode placed with its text shown (the barcode dialog's defaults), saved and opened
        // again: Save UDM lays its text out anew at the height it was saved with.
        [Fact]
        public void BarcodeTextOfAnOpenedDocumentKeepsItsSizeThroughSaveUdm()
        {
            string file = Path.Combine(Base, "part021_barcode.hsd");
            File.Delete(file);
            frmMain main = StartMainWindow();
            frmMain second = null;
            try
            {
                UserControl_ZoomView canvas = main.GetCurrentDoc().m_HansZoomCtrl;
                BarcodeUI dialog = new BarcodeUI();
                dialog.ResetVariable();
                Call(dialog, "Apply");   // its OK
                canvas.GetType().GetField("dlgBarcodeUI", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(canvas, dialog);
                canvas.SetTool_InsertEntity(LorderiaShapeType.Barcode);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 150, 150, 0);
                Call(canvas, "pictureBox_Canvas_MouseDown", canvas, click);
                Call(canvas, "pictureBox_Canvas_MouseUp", canvas, click);
                HM_Barcode drawn = Assert.IsType<HM_Barcode>(Assert.Single(Shapes(main.GetCurrentDoc())));
                double height = drawn.barcodeTextInfo.ttfInfo.Height;
                Assert.InRange(height, 0.5, 2);
                Call(main, "Save_DocumentNew", file);

                second = new frmMain(file);
                second.Show();
                Application.DoEvents();
                HM_Barcode read = Assert.IsType<HM_Barcode>(Assert.Single(Shapes(Assert.Single(second.GetDocmomentList()))));
                Assert.True((bool)Call(second, "saveUdm", Path.Combine(Base, "part021_barcode.bin")));
                Assert.Equal(height, read.barcodeTextInfo.ttfInfo.Height, 3);
                Assert.Equal(height, read.textData.Hight, 3);
            }
            finally
            {
                main.Dispose();
                if (second != null) second.Dispose();
            }
        }

        // The Tools tab's Rectangular and Circular array buttons open the array dialog on the
        // rectangular and the circular panel.
        [Fact]
        public void ArrayButtonsOpenTheirOwnArrayPanels()
        {
            frmMain main = StartMainWindow();
            try
            {
                AddCircle(main.GetCurrentDoc(), 0, 0, 2);
                main.GetCurrentDoc().m_HansZoomCtrl.SetTool_SelectAll(0);
                foreach (string[] buttonAndPanel in new[] { new[] { "buttonRectArray_Click", "tabItem_Rectangle" }, new[] { "buttonPolyArray_Click", "tabItem_Circle" } })
                {
                    bool shown = false;
                    Timer close = new Timer { Interval = 100 };
                    close.Tick += (s, e) =>
                    {
                        ShapeArrayForm form = Application.OpenForms.OfType<ShapeArrayForm>().FirstOrDefault();
                        if (form == null) return;
                        close.Stop();
                        shown = ((DevComponents.DotNetBar.TabItem)Get(form, buttonAndPanel[1])).Visible;
                        form.DialogResult = DialogResult.Cancel;
                    };
                    close.Start();
                    Call(main, buttonAndPanel[0], main, EventArgs.Empty);
                    Assert.True(shown, buttonAndPanel[1]);
                }
            }
            finally
            {
                main.Dispose();
            }
        }

        // The start: the splash first, then the main window with a new document in place of it.
        [Fact]
        public void StartShowsTheSplashThenTheMainWindow()
        {
            Directory.CreateDirectory(Path.Combine(Base, "LaserInfo"));
            testAddLogo.mycontext start = new testAddLogo.mycontext("");
            Form splash = Assert.IsType<testAddLogo.FormStart>(start.MainForm);
            frmMain shown = null;
            Timer poll = new Timer { Interval = 100 };
            poll.Tick += (s, e) =>
            {
                shown = start.MainForm as frmMain;
                if (shown != null && shown.Visible)
                {
                    poll.Stop();
                    start.ExitThread();
                }
            };
            poll.Start();
            Application.Run(start);
            Assert.NotNull(shown);
            Assert.False(splash.Visible);
            Assert.NotNull(shown.GetCurrentDoc());
            shown.Dispose();
        }
    }
}
