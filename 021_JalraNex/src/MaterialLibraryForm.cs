/*
 * Shows the saved material profiles as child nodes under one root tree node and lets the user pick
 * one to view or edit its laser parameters, color and description, or rename or delete it. The
 * constructor loads the profiles into profileList and builds one node per profile. Clicking a node
 * finds the profile whose name matches the node text and makes it m_currectProfile, which the
 * color, description, rename, delete and OK handlers then act on. Rename and delete change storage
 * at once. OK copies the edited laser settings into the current profile and rewrites every stored
 * profile from profileList. Callers read the chosen profile through Get_Currect_Profile after the
 * dialog closes.
 */
namespace JalraNex
{
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using GlobalManager;
    using OblaTia.user_control;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MaterialLibraryForm : Office2007Form
    {
        private ButtonX buttonCancel;
        private ButtonX buttonOK;
        private ButtonX buttonSelectColor;
        private AdvTree advTree_lib;
        private int m_nXMLFileCount = 0;
        private string[] m_XMLfileNameArray;
        private DefaultMarkParemeterStruct m_DefaultMarkParemeterStruct;
        private DefaultMarkParemeterStruct m_sendPara;
        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip_ListOperate;
        /// <summary>
        /// In-memory profiles in the order they were read. A profile is tied to its tree node only
        /// by its m_Name being equal to the node's Text.
        /// </summary>
        private List<GlobalManager.ProfileLibrary> profileList = new List<GlobalManager.ProfileLibrary>();
        private ElementStyle elementStyle1;
        private bool isInMove;
        /// <summary>
        /// Set by a profile node click, cleared by a left click on the root or by deleting the last
        /// node. buttonOK_Click treats null as nothing chosen.
        /// </summary>
        private ProfileLibrary m_currectProfile;
        private Node m_currectNode = null;
        private frmCadDoc m_frmMain;
        private Node node_ProfileLibrary;
        private NodeConnector nodeConnector1;
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        /// <summary>
        /// Last cursor position in screen coordinates while a drag is in progress.
        /// </summary>
        private Point oldPoint;
        private TextBoxX textBoxX_ShowDescription;
        private TextBoxX textBoxX_LaserType;
        private TextBoxX textBoxX_showColor;
        private ToolStripMenuItem ToolStripMenuItem_Delete;
        private ToolStripMenuItem ToolStripMenuItem_Rerame;
        private LabelX labelX18;
        private LabelX labelX19;
        private LabelX labelX3;
        private LabelX labelX1;
        private MarkParameterControl markParameterControl1;

        public MaterialLibraryForm()
        {
            this.InitializeComponent();
            // If no profile storage exists, the tree keeps only the empty root node.
            if (GlobalManager.ProfileLibrary.Is_ProfileDocument_Exsit())
            {
                GlobalManager.ProfileLibrary.Read_Profile(this.profileList);
                foreach (GlobalManager.ProfileLibrary library in this.profileList)
                {
                    Node node2 = new Node {
                        Text = library.m_Name
                    };
                    this.node_ProfileLibrary.Nodes.Add(node2);
                    // Each child node gets its own click handler to load its profile. The
                    // tree-wide NodeClick handler only covers right-clicks and the root node.
                    node2.NodeClick += new EventHandler(this.ShapeNode_NodeClick);
                    this.advTree_lib.ExpandAll();
                }
            }
            // Preselecting the first profile means OK works without a click. Display_Hide still
            // hides the details until a node is clicked, and the laser type, color and description
            // boxes are not filled here.
            if (this.profileList.Count > 0)
            {
                this.advTree_lib.SelectedNode = this.node_ProfileLibrary.Nodes[0];
                this.m_currectNode = this.node_ProfileLibrary.Nodes[0];
                this.m_currectProfile = this.profileList[0];
                this.markParameterControl1.Lead_Display_Control(this.m_currectProfile.m_laser);
            }
            this.Display_Hide();
            base.CenterToScreen();
        }

        private void advTree_lib_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            string text = e.NewText;
            // An empty name is refused by putting the old name back into the edit.
            if (text == "")
            {
                e.NewText = this.m_currectProfile.m_Name;
            }
            else
            {
                // The stored entry is removed while the profile still has its old name, then added
                // again under the new name.
                GlobalManager.ProfileLibrary.Del_Profile(this.m_currectProfile);
                this.m_currectProfile.m_Name = text;
                GlobalManager.ProfileLibrary.Add_Profile(this.m_currectProfile);
            }
        }

        private void advTree_lib_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            // A right-click on a profile node selects it and opens the menu at the node's
            // lower-right corner. A right-click on the root hides the details but, unlike a left
            // click, keeps m_currectProfile.
            if (e.Button == MouseButtons.Right)
            {
                if (e.Node.Name != "node_ProfileLibrary")
                {
                    this.advTree_lib.SelectedNode = e.Node;
                    Point point = new Point(e.Node.Bounds.X + e.Node.Bounds.Width, e.Node.Bounds.Y + e.Node.Bounds.Height);
                    this.contextMenuStrip_ListOperate.Show(this.advTree_lib, point);
                }
                else
                {
                    this.Display_Hide();
                }
            }
            else if (e.Node.Name == "node_ProfileLibrary")
            {
                this.m_currectProfile = null;
                this.Display_Hide();
            }
        }

        private void advTree_lib_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Node.Name != "node_ProfileLibrary")
            {
                // The edit result is handled in advTree_lib_AfterCellEdit.
                this.advTree_lib.SelectedNode.BeginEdit();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no profile chosen, OK closes the dialog with Cancel.
            if (this.m_currectProfile != null)
            {
                // If the parameter control reports an error, a message is shown and the early
                // return keeps the dialog open.
                if (!this.markParameterControl1.Error_Sta())
                {
                    this.m_currectProfile.m_laser = this.markParameterControl1.Get_laser();
                    // Deleting everything and then saving profileList rewrites storage from
                    // memory. Color and description edits are only stored at this point.
                    GlobalManager.ProfileLibrary.Del_All_Profile();
                    GlobalManager.ProfileLibrary.Save_All_Profile(this.profileList);
                    base.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(EvdeVioResource._66);
                    return;
                }
            }
            else
            {
                base.DialogResult = DialogResult.Cancel;
            }
            base.Close();
        }

        private void buttonSelectColor_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Stored on the profile in memory only; it is written out when OK is pressed.
                this.m_currectProfile.m_color = dialog.Color;
                this.textBoxX_showColor.BackColor = dialog.Color;
            }
            dialog.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Display_Hide()
        {
            this.panelEx2.Hide();
            this.labelX19.Hide();
            this.textBoxX_ShowDescription.Hide();
            this.markParameterControl1.Hide();
        }

        private void Display_Show()
        {
            this.panelEx2.Show();
            this.labelX19.Show();
            this.textBoxX_ShowDescription.Show();
            this.markParameterControl1.Show();
        }

        private void EasyMove_MouseDown(object sender, MouseEventArgs e)
        {
            this.isInMove = true;
            // Screen coordinates are used because client coordinates shift as the form itself
            // moves under the cursor.
            this.oldPoint = base.PointToScreen(e.Location);
        }

        private void EasyMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.isInMove)
            {
                Point point = base.PointToScreen(e.Location);
                if ((point.X != this.oldPoint.X) || (point.Y != this.oldPoint.Y))
                {
                    // Example: form at (100,100), cursor moves from (300,200) to (310,195); the
                    // new location is (110,95).
                    base.Location = new Point((base.Location.X + point.X) - this.oldPoint.X, (base.Location.Y + point.Y) - this.oldPoint.Y);
                    this.oldPoint = point;
                }
            }
        }

        private void EasyMove_MouseUp(object sender, MouseEventArgs e)
        {
            this.isInMove = false;
        }

        /// <summary>
        /// May return null if nothing was chosen or the last profile was deleted.
        /// </summary>
        public ProfileLibrary Get_Currect_Profile()
        {
            return this.m_currectProfile;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(MaterialLibraryForm));
            this.panelEx1 = new PanelEx();
            this.buttonCancel = new ButtonX();
            this.buttonOK = new ButtonX();
            this.textBoxX_ShowDescription = new TextBoxX();
            this.labelX19 = new LabelX();
            this.markParameterControl1 = new MarkParameterControl();
            this.panelEx2 = new PanelEx();
            this.textBoxX_showColor = new TextBoxX();
            this.textBoxX_LaserType = new TextBoxX();
            this.buttonSelectColor = new ButtonX();
            this.labelX18 = new LabelX();
            this.labelX3 = new LabelX();
            this.advTree_lib = new AdvTree();
            this.node_ProfileLibrary = new Node();
            this.nodeConnector1 = new NodeConnector();
            this.elementStyle1 = new ElementStyle();
            this.labelX1 = new LabelX();
            this.contextMenuStrip_ListOperate = new ContextMenuStrip(this.components);
            this.ToolStripMenuItem_Rerame = new ToolStripMenuItem();
            this.ToolStripMenuItem_Delete = new ToolStripMenuItem();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.advTree_lib.BeginInit();
            this.contextMenuStrip_ListOperate.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonCancel);
            this.panelEx1.Controls.Add(this.buttonOK);
            this.panelEx1.Controls.Add(this.textBoxX_ShowDescription);
            this.panelEx1.Controls.Add(this.labelX19);
            this.panelEx1.Controls.Add(this.markParameterControl1);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.advTree_lib);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            manager.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = eButtonColor.BlueWithBackground;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            manager.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.AccessibleRole = AccessibleRole.PushButton;
            this.buttonOK.ColorTable = eButtonColor.BlueWithBackground;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            manager.ApplyResources(this.textBoxX_ShowDescription, "textBoxX_ShowDescription");
            this.textBoxX_ShowDescription.Border.Class = "TextBoxBorder";
            this.textBoxX_ShowDescription.Border.CornerType = eCornerType.Square;
            this.textBoxX_ShowDescription.ButtonCustom.DisplayPosition = (int) manager.GetObject("textBoxX_ShowDescription.ButtonCustom.DisplayPosition");
            this.textBoxX_ShowDescription.ButtonCustom.Image = (Image) manager.GetObject("textBoxX_ShowDescription.ButtonCustom.Image");
            this.textBoxX_ShowDescription.ButtonCustom.Text = manager.GetString("textBoxX_ShowDescription.ButtonCustom.Text");
            this.textBoxX_ShowDescription.ButtonCustom2.DisplayPosition = (int) manager.GetObject("textBoxX_ShowDescription.ButtonCustom2.DisplayPosition");
            this.textBoxX_ShowDescription.ButtonCustom2.Image = (Image) manager.GetObject("textBoxX_ShowDescription.ButtonCustom2.Image");
            this.textBoxX_ShowDescription.ButtonCustom2.Text = manager.GetString("textBoxX_ShowDescription.ButtonCustom2.Text");
            this.textBoxX_ShowDescription.Name = "textBoxX_ShowDescription";
            this.textBoxX_ShowDescription.TextChanged += new EventHandler(this.textBoxX_ShowDescription_TextChanged);
            manager.ApplyResources(this.labelX19, "labelX19");
            this.labelX19.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX19.Name = "labelX19";
            manager.ApplyResources(this.markParameterControl1, "markParameterControl1");
            this.markParameterControl1.Name = "markParameterControl1";
            manager.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.CanvasColor = SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.textBoxX_showColor);
            this.panelEx2.Controls.Add(this.textBoxX_LaserType);
            this.panelEx2.Controls.Add(this.buttonSelectColor);
            this.panelEx2.Controls.Add(this.labelX18);
            this.panelEx2.Controls.Add(this.labelX3);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            manager.ApplyResources(this.textBoxX_showColor, "textBoxX_showColor");
            this.textBoxX_showColor.BackColor = Color.Black;
            this.textBoxX_showColor.Border.Class = "ListViewBorder";
            this.textBoxX_showColor.Border.CornerType = eCornerType.Square;
            this.textBoxX_showColor.ButtonCustom.DisplayPosition = (int) manager.GetObject("textBoxX_showColor.ButtonCustom.DisplayPosition");
            this.textBoxX_showColor.ButtonCustom.Image = (Image) manager.GetObject("textBoxX_showColor.ButtonCustom.Image");
            this.textBoxX_showColor.ButtonCustom.Text = manager.GetString("textBoxX_showColor.ButtonCustom.Text");
            this.textBoxX_showColor.ButtonCustom2.DisplayPosition = (int) manager.GetObject("textBoxX_showColor.ButtonCustom2.DisplayPosition");
            this.textBoxX_showColor.ButtonCustom2.Image = (Image) manager.GetObject("textBoxX_showColor.ButtonCustom2.Image");
            this.textBoxX_showColor.ButtonCustom2.Text = manager.GetString("textBoxX_showColor.ButtonCustom2.Text");
            this.textBoxX_showColor.Name = "textBoxX_showColor";
            this.textBoxX_showColor.ReadOnly = true;
            manager.ApplyResources(this.textBoxX_LaserType, "textBoxX_LaserType");
            this.textBoxX_LaserType.Border.Class = "TextBoxBorder";
            this.textBoxX_LaserType.Border.CornerType = eCornerType.Square;
            this.textBoxX_LaserType.ButtonCustom.DisplayPosition = (int) manager.GetObject("textBoxX_LaserType.ButtonCustom.DisplayPosition");
            this.textBoxX_LaserType.ButtonCustom.Image = (Image) manager.GetObject("textBoxX_LaserType.ButtonCustom.Image");
            this.textBoxX_LaserType.ButtonCustom.Text = manager.GetString("textBoxX_LaserType.ButtonCustom.Text");
            this.textBoxX_LaserType.ButtonCustom2.DisplayPosition = (int) manager.GetObject("textBoxX_LaserType.ButtonCustom2.DisplayPosition");
            this.textBoxX_LaserType.ButtonCustom2.Image = (Image) manager.GetObject("textBoxX_LaserType.ButtonCustom2.Image");
            this.textBoxX_LaserType.ButtonCustom2.Text = manager.GetString("textBoxX_LaserType.ButtonCustom2.Text");
            this.textBoxX_LaserType.Name = "textBoxX_LaserType";
            this.textBoxX_LaserType.ReadOnly = true;
            manager.ApplyResources(this.buttonSelectColor, "buttonSelectColor");
            this.buttonSelectColor.AccessibleRole = AccessibleRole.PushButton;
            this.buttonSelectColor.ColorTable = eButtonColor.BlueWithBackground;
            this.buttonSelectColor.Name = "buttonSelectColor";
            this.buttonSelectColor.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonSelectColor.Click += new EventHandler(this.buttonSelectColor_Click);
            manager.ApplyResources(this.labelX18, "labelX18");
            this.labelX18.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX18.Name = "labelX18";
            manager.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Name = "labelX3";
            manager.ApplyResources(this.advTree_lib, "advTree_lib");
            this.advTree_lib.AccessibleRole = AccessibleRole.Outline;
            this.advTree_lib.AllowDrop = true;
            this.advTree_lib.BackColor = SystemColors.Window;
            this.advTree_lib.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_lib.BackgroundStyle.CornerType = eCornerType.Square;
            this.advTree_lib.Name = "advTree_lib";
            this.advTree_lib.Nodes.AddRange(new Node[] { this.node_ProfileLibrary });
            this.advTree_lib.NodesConnector = this.nodeConnector1;
            this.advTree_lib.NodeStyle = this.elementStyle1;
            this.advTree_lib.PathSeparator = ";";
            this.advTree_lib.Styles.Add(this.elementStyle1);
            this.advTree_lib.AfterCellEdit += new CellEditEventHandler(this.advTree_lib_AfterCellEdit);
            this.advTree_lib.NodeClick += new TreeNodeMouseEventHandler(this.advTree_lib_NodeClick);
            this.advTree_lib.NodeDoubleClick += new TreeNodeMouseEventHandler(this.advTree_lib_NodeDoubleClick);
            this.node_ProfileLibrary.Expanded = true;
            this.node_ProfileLibrary.Name = "node_ProfileLibrary";
            manager.ApplyResources(this.node_ProfileLibrary, "node_ProfileLibrary");
            this.nodeConnector1.LineColor = SystemColors.ControlText;
            this.elementStyle1.CornerType = eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = SystemColors.ControlText;
            manager.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Name = "labelX1";
            manager.ApplyResources(this.contextMenuStrip_ListOperate, "contextMenuStrip_ListOperate");
            this.contextMenuStrip_ListOperate.Items.AddRange(new ToolStripItem[] { this.ToolStripMenuItem_Rerame, this.ToolStripMenuItem_Delete });
            this.contextMenuStrip_ListOperate.Name = "contextMenuStrip1";
            manager.ApplyResources(this.ToolStripMenuItem_Rerame, "ToolStripMenuItem_Rerame");
            this.ToolStripMenuItem_Rerame.Name = "ToolStripMenuItem_Rerame";
            this.ToolStripMenuItem_Rerame.Click += new EventHandler(this.ToolStripMenuItem_Rerame_Click);
            manager.ApplyResources(this.ToolStripMenuItem_Delete, "ToolStripMenuItem_Delete");
            this.ToolStripMenuItem_Delete.Name = "ToolStripMenuItem_Delete";
            this.ToolStripMenuItem_Delete.Click += new EventHandler(this.ToolStripMenuItem_Delete_Click);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MaterialLibraryForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.advTree_lib.EndInit();
            this.contextMenuStrip_ListOperate.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void InitializeEasyMove()
        {
            this.isInMove = false;
            // Only the form's own mouse events drive the drag, so presses on child controls do not
            // move it.
            this.MouseDown += new MouseEventHandler(this.EasyMove_MouseDown);
            this.MouseUp += new MouseEventHandler(this.EasyMove_MouseUp);
            this.MouseMove += new MouseEventHandler(this.EasyMove_MouseMove);
        }

        private void MaterialLibraryForm_Load(object sender, EventArgs e)
        {
            this.InitializeEasyMove();
        }

        private void ShapeNode_NodeClick(object sender, EventArgs e)
        {
            Node node = null;
            node = (Node) sender;
            // The loop does not stop at the first match, so with duplicate names the last matching
            // profile wins.
            foreach (GlobalManager.ProfileLibrary library in this.profileList)
            {
                if (library.m_Name == node.Text)
                {
                    this.m_currectProfile = library;
                    this.markParameterControl1.Lead_Display_Control(library.m_laser);
                    this.textBoxX_LaserType.Text = library.m_laser.laserName;
                    this.textBoxX_showColor.BackColor = library.m_color;
                    this.textBoxX_ShowDescription.Text = library.m_description;
                    this.m_currectNode = node;
                    this.Display_Show();
                }
            }
        }

        public void ShowUC()
        {
            // ShowDialog blocks until the dialog closes; the caller can then read DialogResult and
            // Get_Currect_Profile.
            this.markParameterControl1.Hide();
            base.ShowDialog();
        }

        private void ToolStripMenuItem_Delete_Click(object sender, EventArgs e)
        {
            // The profile is removed from storage, from profileList and from the tree.
            // SelectedNode is the node that the right-click selected.
            GlobalManager.ProfileLibrary.Del_Profile(this.m_currectProfile);
            this.profileList.Remove(this.m_currectProfile);
            this.node_ProfileLibrary.Nodes.Remove(this.advTree_lib.SelectedNode);
            // Once no profile nodes remain, the details are hidden and the current profile is
            // cleared, so OK then closes as Cancel.
            if (this.node_ProfileLibrary.Nodes.Count < 1)
            {
                this.Display_Hide();
                this.m_currectProfile = null;
            }
        }

        private void ToolStripMenuItem_Rerame_Click(object sender, EventArgs e)
        {
            // The new name is applied in advTree_lib_AfterCellEdit.
            this.advTree_lib.SelectedNode.BeginEdit();
        }

        private void textBoxX_ShowDescription_TextChanged(object sender, EventArgs e)
        {
            // This also fires when ShapeNode_NodeClick fills the box, which writes the same
            // description back into the profile.
            this.m_currectProfile.m_description = this.textBoxX_ShowDescription.Text;
        }
    }
}
