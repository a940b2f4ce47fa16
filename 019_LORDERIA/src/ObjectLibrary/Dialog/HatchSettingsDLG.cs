/*
 * Edits an ordered list of hatch pattern lines in a modal dialog. Toolbar clicks add, move or
 * remove lines. Each list view item's Tag holds a VisualPatternLine that wraps one
 * LORDERIAHatchPatternLine, and that same line object is kept in patternLineArrayList. The add,
 * move and remove methods change the list view and the array list together, at the same indexes.
 * The property grid edits whichever wrapper is selected, and renames are checked so that names
 * stay unique. The constructor adds one line right away. Initialize shows the dialog, and callers
 * then read the list through PatternLineArrayList or GetProperty.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary.Dialog
{
    /// <summary>
    /// Summary description for HatchSettingsDLG.
    /// </summary>
    public class HatchSettingsDLG : System.Windows.Forms.Form, System.IDisposable, IDialogValueGetter
    {
        #region global variables

        /// <summary>
        /// Only Initialize sets this, when the dialog closes with OK, and nothing here clears it
        /// again.
        /// </summary>
        private bool resultValid = false;
        private ArrayList patternLineArrayList;
        /// <summary>
        /// Counts every line added, not the lines left. Removing a line does not lower it, so later
        /// names and default angles keep counting upward.
        /// </summary>
        private int patLineCount = 0;
        /// <summary>
        /// Makes Dispose do its work only once.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Used only by the next AddPatternLine, and only while loadDefaultValues is false.
        /// </summary>
        private double lGap = 0;
        private double degAngle = 0;
        #endregion

        #region Properties

        public bool ResultValid
        {
            get
            {
                return resultValid;
            }
        }
        /// <summary>
        /// Holds the same LORDERIAHatchPatternLine objects that the list view items point to
        /// through their VisualPattern tags. Its order must match the list view order.
        /// </summary>
        public ArrayList PatternLineArrayList
        {
            get
            {
                return patternLineArrayList;
            }
        }

        public double LineGap
        {
            get { return lGap; }
            // Clearing loadDefaultValues makes the next added line use lGap and degAngle instead
            // of the defaults.
            set { lGap = value; loadDefaultValues = false; }
        }

        public double DegAngle
        {
            get { return degAngle; }
            set { degAngle = value; loadDefaultValues = false; }
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Chooses the action from the clicked button's Tag string. The tagOffset, tagHelix and
        /// tagLogo cases do nothing, and the toolbar built in InitializeComponent carries only the
        /// tagLine, tagUp, tagDown and tagRemove tags.
        /// </summary>
        private void tbarPatterns_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            switch ((string)e.Button.Tag)
            {
                case "tagLine": AddPatternLine(); break;
                case "tagOffset":
                case "tagHelix":
                case "tagLogo": break;
                case "tagUp": MoveUp(); break;
                case "tagDown": MoveDown(); break;
                case "tagRemove": RemovePattern(); break;
                default: break;
            }
        }

        /// <summary>
        /// When true, the next line gets SetDefaultValues. Setting LineGap or DegAngle makes it
        /// false, and AddPatternLine sets it back to true after one use.
        /// </summary>
        private bool loadDefaultValues = true;

        /// <summary>
        /// Appends the new line to patternLineArrayList and a matching item to the end of the list
        /// view, so both stay in the same order. The new wrapper is shown in the grid, but the list
        /// view selection is left unchanged.
        /// </summary>
        private void AddPatternLine()
        {
            LORDERIAHatchPatternLine patLine = new LORDERIAHatchPatternLine();
            if (loadDefaultValues)
            {
                SetDefaultValues(patLine);
            }
            else
            {
                // The line takes the angle set through DegAngle.
                patLine.Angle = degAngle;
                // The offset has length lGap and points at degAngle + 90 degrees, square to the
                // line. For example, degAngle 0 and lGap 2 give OffsetX ≈ 0 and OffsetY = 2.
                patLine.OffsetX = lGap * Math.Cos((degAngle + 90) * Math.PI / 180.0);
                patLine.OffsetY = lGap * Math.Sin((degAngle + 90) * Math.PI / 180.0);
                loadDefaultValues = true;
            }
            patternLineArrayList.Add(patLine);

            VisualPatternLine pattern = new VisualPatternLine();
            pattern.HatchPatternEntity = patLine;
            // The name uses the count before it is raised, so the constructor's first line is
            // "Line Pattern 0".
            pattern.Name = "Line Pattern " + patLineCount.ToString();
            prpGridParams.SelectedObject = pattern;
            ListViewItem item = new ListViewItem();
            item.Text = pattern.Name;
            item.Tag = pattern;
            lstViewPatterns.Items.Add(item);
            patLineCount++;
        }
        private void MoveUp()
        {
            if (lstViewPatterns.SelectedItems.Count > 0)
            {
                ListViewItem item = (ListViewItem)lstViewPatterns.SelectedItems[0];
                int index = item.Index;
                // Index 0 cannot move up. The item above is taken out and put back at the selected
                // item's old index, which swaps the two. For example, with A,B,C and C selected:
                // removing B leaves A,C, and inserting B at 2 gives A,C,B.
                if (index < lstViewPatterns.Items.Count && index > 0)
                {
                    ListViewItem prevItem = (ListViewItem)lstViewPatterns.Items[index - 1];
                    LORDERIAHatchPatternLine hatchPatLine = ((VisualPattern)prevItem.Tag).HatchPatternEntity;
                    lstViewPatterns.Items.Remove(prevItem);
                    lstViewPatterns.Items.Insert(index, prevItem);
                    //move in ellist
                    patternLineArrayList.Remove(hatchPatLine);
                    patternLineArrayList.Insert(index, hatchPatLine);
                }
                lstViewPatterns.Refresh();
                prpGridParams.Refresh();
            }
        }
        private void MoveDown()
        {
            if (lstViewPatterns.SelectedItems.Count > 0)
            {
                ListViewItem item = (ListViewItem)lstViewPatterns.SelectedItems[0];
                int index = item.Index;
                // The last item cannot move down. For example, with A,B,C and B at index 1:
                // removing B leaves A,C, and inserting it at 2 gives A,C,B.
                if (index < lstViewPatterns.Items.Count - 1 && index >= 0)
                {
                    LORDERIAHatchPatternLine hatchPatLine = ((VisualPattern)item.Tag).HatchPatternEntity;
                    lstViewPatterns.Items.Remove(item);
                    lstViewPatterns.Items.Insert(index + 1, item);
                    //move in ellist
                    patternLineArrayList.Remove(hatchPatLine);
                    patternLineArrayList.Insert(index + 1, hatchPatLine);
                }
                lstViewPatterns.Refresh();
                prpGridParams.Refresh();
            }
        }

        /// <summary>
        /// Removes the selected pattern from both lists. The selection then moves to the item that
        /// took its place, or to the new last item. When nothing is left, the grid is cleared.
        /// </summary>
        private void RemovePattern()
        {
            if (lstViewPatterns.SelectedItems.Count > 0)
            {
                ListViewItem item = lstViewPatterns.SelectedItems[0];
                int index = item.Index;
                VisualPattern pat = (VisualPattern)item.Tag;
                patternLineArrayList.Remove(pat.HatchPatternEntity);
                lstViewPatterns.Items.Remove(item);
                if (index < lstViewPatterns.Items.Count)
                {
                    // Setting Selected raises SelectedIndexChanged, and that handler puts this
                    // item's pattern into the grid.
                    lstViewPatterns.Items[index].Selected = true;
                }
                else
                {
                    if (lstViewPatterns.Items.Count != 0)
                        lstViewPatterns.Items[lstViewPatterns.Items.Count - 1].Selected = true;
                    else
                        prpGridParams.SelectedObject = null;
                }
                lstViewPatterns.Refresh();
                prpGridParams.Refresh();
            }
        }

        /// <summary>
        /// Pattern names must be unique, ignoring case and surrounding spaces. A duplicate is
        /// rejected by writing the old value back onto the pattern the grid shows.
        /// </summary>
        private void prpGridParams_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // Only the Name property is checked. Edits to any other property are taken as they
            // are.
            string name = e.ChangedItem.PropertyDescriptor.Name;
            if (name == "Name")
            {
                name = (string)e.ChangedItem.Value;
                bool isOK = true;
                ListViewItem editedItem = null;
                foreach (ListViewItem item in lstViewPatterns.Items)
                {
                    // Skips the item being edited, the one the grid shows, so keeping its own name
                    // is allowed.
                    if (item.Tag != prpGridParams.SelectedObject)
                    {
                        VisualPattern pat = (VisualPattern)item.Tag;
                        // Both names are trimmed and upper-cased before the comparison, so " line
                        // pattern 0" clashes with "Line Pattern 0".
                        if (pat.Name.Trim().ToUpper() == name.Trim().ToUpper())
                        {
                            isOK = false;
                            break;
                        }
                    }
                    else
                        editedItem = item;
                }
                if (isOK)
                {
                    // The list view text takes the new value exactly as typed, with no trimming.
                    editedItem.Text = (string)e.ChangedItem.Value;
                }
                else
                {
                    // Writes the old value back through the property descriptor, so the wrapper
                    // keeps its earlier name.
                    e.ChangedItem.PropertyDescriptor.SetValue(prpGridParams.SelectedObject, e.OldValue);
                    MessageBox.Show(this, " Name already defined! ", "Invalid Parameter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        #region Override Base methods

        private void SetDefaultValues(LORDERIAHatchPatternLine pat)
        {
            SetPatternLineDefaults(pat);
        }

        private void SetPatternLineDefaults(LORDERIAHatchPatternLine patLine)
        {
            // Each new line turns 5 degrees further than the one before. The third line added,
            // with a count of 2, gets 10.
            patLine.Angle = patLineCount * 5;
            patLine.BaseX = 0;
            patLine.BaseY = 0;
            // Both parts are 0.02 × cos 45° ≈ 0.01414, which gives an offset of length 0.02 at 45
            // degrees.
            patLine.OffsetX = 0.02 * Math.Cos(45 * Math.PI / 180.0);
            patLine.OffsetY = 0.02 * Math.Cos(45 * Math.PI / 180.0);
            patLine.SafetyMargin = 0.02;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The disposed flag stops a second call from disposing components again. The finally
            // block makes sure base.Dispose runs even if components.Dispose throws.
            if (!this.disposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (components != null)
                        {
                            components.Dispose();
                        }
                    }

                    disposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion Override Base methods

        #region Auto generated by VS

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lstViewPatterns;
        private System.Windows.Forms.PropertyGrid prpGridParams;
        private System.Windows.Forms.ToolBar tbrPatterns;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolBarButton Line;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton Up;
        private System.Windows.Forms.ToolBarButton Down;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton Remove;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors and destructors

        /// <summary>
        /// InitializeComponent must run before AddPatternLine, which uses the list view and the
        /// grid. The array list must also exist before that first call.
        /// </summary>
        public HatchSettingsDLG()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            patternLineArrayList = new ArrayList();
            AddPatternLine();
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HatchSettingsDLG));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tbrPatterns = new System.Windows.Forms.ToolBar();
            this.Line = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.Up = new System.Windows.Forms.ToolBarButton();
            this.Down = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.Remove = new System.Windows.Forms.ToolBarButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstViewPatterns = new System.Windows.Forms.ListView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.prpGridParams = new System.Windows.Forms.PropertyGrid();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(24, 24);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tbrPatterns
            // 
            this.tbrPatterns.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																														this.Line,
																														this.toolBarButton1,
																														this.Up,
																														this.Down,
																														this.toolBarButton2,
																														this.Remove});
            this.tbrPatterns.DropDownArrows = true;
            this.tbrPatterns.ImageList = this.imageList1;
            this.tbrPatterns.Location = new System.Drawing.Point(0, 0);
            this.tbrPatterns.Name = "tbrPatterns";
            this.tbrPatterns.ShowToolTips = true;
            this.tbrPatterns.Size = new System.Drawing.Size(406, 36);
            this.tbrPatterns.TabIndex = 0;
            this.tbrPatterns.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbarPatterns_ButtonClick);
            // 
            // Line
            // 
            this.Line.ImageIndex = 0;
            this.Line.Tag = "tagLine";
            this.Line.ToolTipText = "Line";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // Up
            // 
            this.Up.ImageIndex = 2;
            this.Up.Tag = "tagUp";
            this.Up.ToolTipText = "Up";
            // 
            // Down
            // 
            this.Down.ImageIndex = 1;
            this.Down.Tag = "tagDown";
            this.Down.ToolTipText = "Down";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // Remove
            // 
            this.Remove.ImageIndex = 3;
            this.Remove.Tag = "tagRemove";
            this.Remove.ToolTipText = "Remove";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 359);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(406, 30);
            this.panel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(325, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(250, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(5, 323);
            this.panel2.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstViewPatterns);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(5, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 323);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Patterns";
            // 
            // lstViewPatterns
            // 
            this.lstViewPatterns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewPatterns.Location = new System.Drawing.Point(3, 16);
            this.lstViewPatterns.Name = "lstViewPatterns";
            this.lstViewPatterns.Size = new System.Drawing.Size(194, 304);
            this.lstViewPatterns.TabIndex = 0;
            this.lstViewPatterns.View = System.Windows.Forms.View.List;
            this.lstViewPatterns.SelectedIndexChanged += new System.EventHandler(this.lstViewPatterns_SelectedIndexChanged);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(205, 36);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 323);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(401, 36);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(5, 323);
            this.panel3.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.prpGridParams);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(208, 36);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(193, 323);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pattern Parameters";
            // 
            // prpGridParams
            // 
            this.prpGridParams.CommandsVisibleIfAvailable = true;
            this.prpGridParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prpGridParams.LargeButtons = false;
            this.prpGridParams.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.prpGridParams.Location = new System.Drawing.Point(3, 16);
            this.prpGridParams.Name = "prpGridParams";
            this.prpGridParams.Size = new System.Drawing.Size(187, 304);
            this.prpGridParams.TabIndex = 0;
            this.prpGridParams.Text = "propertyGrid1";
            this.prpGridParams.ViewBackColor = System.Drawing.SystemColors.Window;
            this.prpGridParams.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.prpGridParams.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.prpGridParams_PropertyValueChanged);
            // 
            // HatchSettingsDLG
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(406, 389);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbrPatterns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HatchSettingsDLG";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "HatchSettingsDLG";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region IDialogValueGetter members

        /// <summary>
        /// callback function by the calling environment to activate the dialog
        ///	No arguments needed. Use GetProperty to get values.
        /// 
        /// </summary>
        public void Initialize()
        {
            // ShowDialog blocks until the dialog closes. btnOK's DialogResult of OK is what sets
            // resultValid.
            if (this.ShowDialog() == DialogResult.OK)
            {
                resultValid = true;
            }
        }

        /// <summary>
        /// Function by which the calling environment would communicate
        /// a request to get and the correponding values of properties
        /// 
        /// </summary>
        public object GetProperty(string propertyName)
        {
            // "patternList" is the only key. It returns the live list, the same object as
            // PatternLineArrayList. Any other key gives null.
            if (propertyName == "patternList")
            {
                return patternLineArrayList;
            }
            return null;
        }

        public void SetProperty(string propertyName, object propertyValue)
        {
        }

        #endregion

        /// <summary>
        /// When the selection becomes empty, the grid keeps the last pattern it showed.
        /// </summary>
        private void lstViewPatterns_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lstViewPatterns.SelectedItems.Count != 0)
            {
                ListViewItem item = lstViewPatterns.SelectedItems[0];
                prpGridParams.SelectedObject = item.Tag;
                prpGridParams.Refresh();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {

        }
    }
}
