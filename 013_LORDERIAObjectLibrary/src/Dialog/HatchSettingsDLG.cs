/*
 * A modal dialog for building an ordered list of hatch pattern lines. Toolbar clicks are
 * dispatched by button tag to add, move up, move down or remove a line. Each list view item's Tag
 * holds a wrapper around one LORDERIAHatchPatternLine, and the same entities are kept in
 * patternLineArrayList in the same order as the list view. The property grid edits whichever
 * wrapper is selected, and Name edits are checked for uniqueness. Initialize shows the dialog and
 * records whether OK was pressed, and callers then read the list through
 * GetProperty("patternList") or PatternLineArrayList.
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
	public class HatchSettingsDLG : System.Windows.Forms.Form,IDialogValueGetter
	{
        double lGap;
        double degAngle;
        /// <summary>
        /// While true, AddPatternLine uses SetDefaultValues. The DegAngle and LineGap setters clear
        /// it, and AddPatternLine sets it back after one use, so custom values apply only to the
        /// next line added.
        /// </summary>
        bool loadDefaultValues = true;
        private bool disposed;

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolBarButton Down;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton Line;
        private System.Windows.Forms.ListView lstViewPatterns;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PropertyGrid prpGridParams;
        private System.Windows.Forms.ToolBarButton Remove;
        private bool resultValid=false;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolBar tbrPatterns;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton Up;

        /// <summary>
        /// Counts every line ever added and is never decremented on removal. It drives both the
        /// default names and the default angles.
        /// </summary>
        int patLineCount = 0;
        /// <summary>
        /// Holds the pattern line entities in the same order as lstViewPatterns.Items. MoveUp,
        /// MoveDown and RemovePattern each update both collections together.
        /// </summary>
        System.Collections.ArrayList patternLineArrayList;
        

        public HatchSettingsDLG()
        {
            InitializeComponent();
            
            patternLineArrayList = new ArrayList();

            // At this point loadDefaultValues is still true, so the first line always gets
            // defaults. DegAngle and LineGap set after construction affect only the next line
            // added.
            AddPatternLine();
        }

        void AddPatternLine()
        {
            LORDERIAHatchPatternLine hpl = new LORDERIAHatchPatternLine();
            if(loadDefaultValues == true)
            {
                SetDefaultValues(hpl);
            }
            else
            {
                hpl.Angle = degAngle;
                // The offset points perpendicular to the line direction. For example, with
                // degAngle 0 and lGap 2, cos(90°) is about 0 and sin(90°) is 1, giving OffsetX ≈ 0
                // and OffsetY = 2.
                hpl.OffsetX = lGap * Math.Cos((degAngle+90.0) * Math.PI / 180.0);
                hpl.OffsetY = lGap * Math.Sin((degAngle + 90.0) * Math.PI / 180.0);
                loadDefaultValues = true;
            }
            patternLineArrayList.Add(hpl);
            VisualPatternLine visLine = new VisualPatternLine();
            visLine.HatchPatternEntity = hpl;
            visLine.Name = "Line Pattern " +  patLineCount;

            // The new line becomes the object shown in the grid, even though its list item is not
            // selected.
            prpGridParams.SelectedObject = visLine;

            ListViewItem itemLine = new ListViewItem();
            itemLine.Text = visLine.Name;
            itemLine.Tag = visLine;

            lstViewPatterns.Items.Add(itemLine);
            // The count is used before it is incremented, so the first line is named "Line Pattern
            // 0".
            patLineCount++;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                try
                {
                    if (disposing && components != null)
                    {
                        components.Dispose();
                    }
                    this.disposed = true;
                }finally{
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive key "patternList" is recognized, and any other name
        /// returns null. The live list field itself is returned.
        /// </summary>
        public object GetProperty(string propertyName)
        {
            if (propertyName == "patternList")
                return patternLineArrayList;
            return null;
        }

        /// <summary>
        /// resultValid stays false when the dialog is closed by Cancel or any result other than OK.
        /// </summary>
        public void Initialize()
        {
            if (this.ShowDialog() == DialogResult.OK)
            {
                resultValid = true;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager rM = new System.Resources.ResourceManager(typeof(HatchSettingsDLG));
            this.imageList1 = new System.Windows.Forms.ImageList(components);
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
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(rM.GetObject("imageList1.ImageStream")));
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

        /// <summary>
        /// Only the first selected item is used. When the selection becomes empty, the grid keeps
        /// showing the previous object.
        /// </summary>
        private void lstViewPatterns_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lstViewPatterns.SelectedItems.Count != 0)
            {
                ListViewItem itemSelected = lstViewPatterns.SelectedItems[0];
                prpGridParams.SelectedObject = itemSelected.Tag;
                prpGridParams.Refresh();
            }
        }

        /// <summary>
        /// Swaps the selected item with the one after it. For example, with [A,B,C] and A selected
        /// at index 0, removing A gives [B,C] and inserting at 1 gives [B,A,C]. The array list is
        /// reordered the same way.
        /// </summary>
        private void MoveDown()
        {
            if (lstViewPatterns.SelectedItems.Count > 0)
            {
                ListViewItem itemSelected = lstViewPatterns.SelectedItems[0];
                int i = itemSelected.Index;
                if (i < lstViewPatterns.Items.Count - 1 && i >= 0)
                {
                    LORDERIAHatchPatternLine line = ((VisualPattern)itemSelected.Tag).HatchPatternEntity;
                    this.lstViewPatterns.Items.Remove(itemSelected);
                    this.lstViewPatterns.Items.Insert(i + 1, itemSelected);

                    patternLineArrayList.Remove(line);
                    patternLineArrayList.Insert(i + 1, line);
                }
                this.lstViewPatterns.Refresh();
                prpGridParams.Refresh();
            }
        }

        /// <summary>
        /// Moves the previous item below the selected one instead of moving the selected item. For
        /// example, with [A,B,C] and C selected (i = 2), B is removed giving [A,C] and reinserted
        /// at 2 giving [A,C,B].
        /// </summary>
        private void MoveUp()
        {
            if (lstViewPatterns.SelectedItems.Count > 0)
            {
                ListViewItem itemSelected = lstViewPatterns.SelectedItems[0];
                int i = itemSelected.Index;
                if (i < lstViewPatterns.Items.Count && i > 0)
                {
                    ListViewItem prevItem = lstViewPatterns.Items[i - 1];
                    LORDERIAHatchPatternLine line = ((VisualPattern)prevItem.Tag).HatchPatternEntity;
                    lstViewPatterns.Items.Remove(prevItem);
                    this.lstViewPatterns.Items.Insert(i, prevItem);

                    patternLineArrayList.Remove(line);
                    patternLineArrayList.Insert(i, line);
                }
                this.lstViewPatterns.Refresh();
                prpGridParams.Refresh();
            }
        }

        /// <summary>
        /// Compares the new name, trimmed and upper-cased, against every other item. The item whose
        /// Tag is the grid's object is skipped and remembered as the edited one. This means "Line
        /// Pattern 1 " and "line pattern 1" count as the same name.
        /// </summary>
        private void prpGridParams_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (e.ChangedItem.PropertyDescriptor.Name == "Name")
            {
                //Check whether Name is unique. Name is key
                string name = (string)e.ChangedItem.Value;

                bool nameUnique = true;
                ListViewItem editedItem = null;
                foreach (ListViewItem item in this.lstViewPatterns.Items)
                {
                    if (item.Tag == prpGridParams.SelectedObject)
                    {
                        editedItem = item;
                        continue;
                    }
                    if ((((VisualPattern)item.Tag).Name).Trim().ToUpper() == name.Trim().ToUpper())
                    {
                        nameUnique = false;
                        break;
                    }
                }
                if (nameUnique)
                {
                    // The list text is updated only when the name is unique, which keeps each
                    // item's Text equal to its wrapper's Name.
                    editedItem.Text = (string)e.ChangedItem.Value;
                }
                else
                {
                    // Writes the old value back through the property descriptor, which undoes the
                    // edit on the wrapper object.
                    e.ChangedItem.PropertyDescriptor.SetValue(
                        prpGridParams.SelectedObject, e.OldValue);
                    MessageBox.Show(this, " Name already defined! ", "Invalid Parameter",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// After the removal, the item now at the same index (the former next item) is selected.
        /// Failing that, the last item is selected, and if the list is empty the grid is cleared.
        /// For example, removing C at index 2 from [A,B,C] leaves a count of 2, so B is selected.
        /// </summary>
        private void RemovePattern()
        {
            if (lstViewPatterns.SelectedItems.Count > 0)
            {
                ListViewItem itemSelected = lstViewPatterns.SelectedItems[0];
                int i = itemSelected.Index;
                VisualPattern line = (VisualPattern)itemSelected.Tag;
                patternLineArrayList.Remove(line.HatchPatternEntity);
                line = null;

                this.lstViewPatterns.Items.Remove(itemSelected);

                if (i < lstViewPatterns.Items.Count)
                {
                    lstViewPatterns.Items[i].Selected = true;
                }
                else if (lstViewPatterns.Items.Count != 0)
                    lstViewPatterns.Items[lstViewPatterns.Items.Count - 1].Selected = true;
                else
                    prpGridParams.SelectedObject = null;
                lstViewPatterns.Refresh();
                prpGridParams.Refresh();
            }
        }

        void SetDefaultValues(LORDERIAHatchPatternLine pat)
        {
            SetPatternLineDefaults(pat);
        }
        void SetPatternLineDefaults(LORDERIAHatchPatternLine patLine)
        {
            // Each default line is turned 5 degrees more than the previous one, by add count: 0,
            // 5, 10 and so on.
            patLine.Angle = patLineCount * 5;
            patLine.BaseX = 0.0;
            patLine.BaseY = 0.0;
            
            // Both offsets use cos(π/4), which equals sin(π/4), so the result is an offset of
            // length .02 along 45°, about 0.01414 in each axis.
            patLine.OffsetX = .02 * Math.Cos(Math.PI / 4.0);
            patLine.OffsetY = .02 * Math.Cos(Math.PI / 4.0);
            patLine.SafetyMargin = .02;
        }
        
        /// <summary>
        /// Does nothing; line settings come in through DegAngle and LineGap instead.
        /// </summary>
        public void SetProperty(string propertyName, object propertyValue)
        {
        }

        /// <summary>
        /// Buttons are identified by their Tag string. Separators and the tags with no toolbar
        /// button (tagOffset, tagHelix, tagLogo) fall through without doing anything.
        /// </summary>
        private void tbarPatterns_ButtonClick(Object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            String sTag = null;
            sTag = (String)e.Button.Tag;

            switch (sTag)
            {
                case "tagLine":
                    AddPatternLine();
                    break;
                case "tagOffset":
                    break;
                case "tagHelix":
                    break;
                case "tagLogo":
                    break;
                case "tagUp":
                    MoveUp();
                    break;
                case "tagDown":
                    MoveDown();
                    break;
                case "tagRemove":
                    RemovePattern();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Setting only this property leaves lGap at its last value, which is 0 initially. In that
        /// case the next line gets the chosen angle but zero offsets.
        /// </summary>
        public double DegAngle
        {
            set
            {
                this.degAngle = value;
                loadDefaultValues = false;
            }

            get
            {
                return degAngle;
            }

        }

        public double LineGap
        {
            set
            {
                lGap = value;
                loadDefaultValues = false;
            }

            get
            {
                return lGap;
            }

        }


        public ArrayList PatternLineArrayList
        {
            get{return patternLineArrayList;}
        }

        /// <summary>
        /// This is true only after Initialize saw the dialog return OK.
        /// </summary>
        public bool ResultValid
        {
            get
            {
                return resultValid;
            }
        }

	} //end of class
}//end of namespace
