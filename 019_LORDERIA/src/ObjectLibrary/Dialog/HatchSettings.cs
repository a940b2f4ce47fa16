/*
 * A modal Windows Forms dialog where the user builds an ordered list of hatch patterns (line,
 * offset fill, offset in and out), edits each one's parameters, and gets the list back through
 * IDialogValueGetter. Toolbar clicks create a pattern object, add it to patternList and to
 * hatchPatList as a node tagged with the same object, select it, and show the matching parameter
 * panel through UpdateFrames. Field values go back into the pattern object through
 * UpdateSelectedItem, which runs before each tree selection change and on OK, in both cases only
 * after ValidateTextBoxes has parsed the fields. Callers call SetProperty before Initialize, which
 * shows the dialog; afterwards they read ResultValid and GetProperty("patternList").
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
namespace LORDERIA.ObjectLibrary.Dialog
{
	/// <summary>
	/// Summary description for HatchSettings.
	/// </summary>
	public class HatchSettings : System.Windows.Forms.Form, IDialogValueGetter
	{
		/// <summary>
		/// Any SetProperty call for Width, Height or Unit sets this to true. Initialize reads it to
		/// decide whether the Drawing group stays visible, so SetProperty must be called before
		/// Initialize.
		/// </summary>
		private bool showDrawingProperties = false;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ToolBarButton Remove;
		private System.Windows.Forms.ToolBarButton Line;
		private System.Windows.Forms.ToolBar tbrPatterns;
		private System.Windows.Forms.ToolBarButton Offset;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Panel hatchLineFrame;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtBorderGap;
		private System.Windows.Forms.TextBox txtLineAngle;
		private System.Windows.Forms.TextBox txtBaseX;
		private System.Windows.Forms.TextBox txtBaseY;
		private System.Windows.Forms.ComboBox cmbBorderGapDir;
		private System.Windows.Forms.ComboBox cmbHatchLinePatternStyle;
		private System.Windows.Forms.CheckBox chkWithOffset;
		private System.Windows.Forms.Panel hatchOffsetFrame;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtOffsetGap;
		private System.Windows.Forms.TreeView hatchPatList;
		private System.Windows.Forms.ToolBarButton OffsetInOut;
		private System.Windows.Forms.Panel hatchOffsetInOutFrame;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtInOutOutCount;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtInOutOutGap;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtInOutInCount;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtInOutInGap;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cmbOffsetDir;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox comboBoxConerStyle;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxOffsetValue;
		private System.Windows.Forms.TextBox textBoxLineSpaceValue;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox offsetCornerStyleComboBox;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.ComboBox inoutCornerComboBox;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.GroupBox grpDrawing;
		private System.Windows.Forms.GroupBox grpPatterns;
		private System.Windows.Forms.TextBox txtUnit;
		private System.Windows.Forms.TextBox txtWidth;
		private System.Windows.Forms.TextBox txtHeight;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// Holds the same pattern objects that are the Tag values of the hatchPatList nodes, in the
		/// order they were added. GetProperty hands out this list itself.
		/// </summary>
		private ArrayList patternList = new ArrayList();
		/// <summary>
		/// The pattern shown in the visible frame and the one UpdateSelectedItem writes into. It is
		/// null when nothing is selected.
		/// </summary>
		private LORDERIAHatchExPattern selectedHatch;
		/// <summary>
		/// Set true only when ShowDialog returns OK in Initialize. Cancel and failed validation set
		/// it false.
		/// </summary>
		private bool resultValid;

		public HatchSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HatchSettings));
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.grpPatterns = new System.Windows.Forms.GroupBox();
			this.hatchPatList = new System.Windows.Forms.TreeView();
			this.grpDrawing = new System.Windows.Forms.GroupBox();
			this.txtHeight = new System.Windows.Forms.TextBox();
			this.txtWidth = new System.Windows.Forms.TextBox();
			this.txtUnit = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.Remove = new System.Windows.Forms.ToolBarButton();
			this.Line = new System.Windows.Forms.ToolBarButton();
			this.tbrPatterns = new System.Windows.Forms.ToolBar();
			this.Offset = new System.Windows.Forms.ToolBarButton();
			this.OffsetInOut = new System.Windows.Forms.ToolBarButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.hatchOffsetFrame = new System.Windows.Forms.Panel();
			this.label16 = new System.Windows.Forms.Label();
			this.offsetCornerStyleComboBox = new System.Windows.Forms.ComboBox();
			this.cmbOffsetDir = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtOffsetGap = new System.Windows.Forms.TextBox();
			this.hatchLineFrame = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.textBoxOffsetValue = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxConerStyle = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxLineSpaceValue = new System.Windows.Forms.TextBox();
			this.chkWithOffset = new System.Windows.Forms.CheckBox();
			this.cmbHatchLinePatternStyle = new System.Windows.Forms.ComboBox();
			this.cmbBorderGapDir = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtBaseY = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtBaseX = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtLineAngle = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtBorderGap = new System.Windows.Forms.TextBox();
			this.hatchOffsetInOutFrame = new System.Windows.Forms.Panel();
			this.inoutCornerComboBox = new System.Windows.Forms.ComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.txtInOutOutCount = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtInOutOutGap = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtInOutInCount = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtInOutInGap = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.grpPatterns.SuspendLayout();
			this.grpDrawing.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.hatchOffsetFrame.SuspendLayout();
			this.hatchLineFrame.SuspendLayout();
			this.hatchOffsetInOutFrame.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitter1
			// 
			this.splitter1.Enabled = false;
			this.splitter1.Location = new System.Drawing.Point(108, 28);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 303);
			this.splitter1.TabIndex = 11;
			this.splitter1.TabStop = false;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 331);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(366, 36);
			this.panel1.TabIndex = 8;
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(296, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(68, 28);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(224, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(68, 28);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// grpPatterns
			// 
			this.grpPatterns.Controls.Add(this.hatchPatList);
			this.grpPatterns.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpPatterns.Location = new System.Drawing.Point(0, 0);
			this.grpPatterns.Name = "grpPatterns";
			this.grpPatterns.Size = new System.Drawing.Size(108, 200);
			this.grpPatterns.TabIndex = 10;
			this.grpPatterns.TabStop = false;
			this.grpPatterns.Text = "Patterns";
			// 
			// hatchPatList
			// 
			this.hatchPatList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hatchPatList.FullRowSelect = true;
			this.hatchPatList.HideSelection = false;
			this.hatchPatList.ImageIndex = -1;
			this.hatchPatList.Location = new System.Drawing.Point(3, 16);
			this.hatchPatList.Name = "hatchPatList";
			this.hatchPatList.SelectedImageIndex = -1;
			this.hatchPatList.ShowLines = false;
			this.hatchPatList.ShowPlusMinus = false;
			this.hatchPatList.ShowRootLines = false;
			this.hatchPatList.Size = new System.Drawing.Size(102, 181);
			this.hatchPatList.TabIndex = 1;
			this.hatchPatList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.hatchPatList_AfterSelect);
			this.hatchPatList.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.hatchPatList_BeforeSelect);
			// 
			// grpDrawing
			// 
			this.grpDrawing.Controls.Add(this.txtHeight);
			this.grpDrawing.Controls.Add(this.txtWidth);
			this.grpDrawing.Controls.Add(this.txtUnit);
			this.grpDrawing.Controls.Add(this.label21);
			this.grpDrawing.Controls.Add(this.label19);
			this.grpDrawing.Controls.Add(this.label20);
			this.grpDrawing.Location = new System.Drawing.Point(0, 201);
			this.grpDrawing.Name = "grpDrawing";
			this.grpDrawing.Size = new System.Drawing.Size(108, 102);
			this.grpDrawing.TabIndex = 4;
			this.grpDrawing.TabStop = false;
			this.grpDrawing.Text = "Drawing";
			// 
			// txtHeight
			// 
			this.txtHeight.Location = new System.Drawing.Point(52, 69);
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.ReadOnly = true;
			this.txtHeight.Size = new System.Drawing.Size(52, 20);
			this.txtHeight.TabIndex = 12;
			this.txtHeight.Text = "";
			// 
			// txtWidth
			// 
			this.txtWidth.Location = new System.Drawing.Point(52, 45);
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.ReadOnly = true;
			this.txtWidth.Size = new System.Drawing.Size(52, 20);
			this.txtWidth.TabIndex = 11;
			this.txtWidth.Text = "";
			// 
			// txtUnit
			// 
			this.txtUnit.Location = new System.Drawing.Point(52, 21);
			this.txtUnit.Name = "txtUnit";
			this.txtUnit.ReadOnly = true;
			this.txtUnit.Size = new System.Drawing.Size(52, 20);
			this.txtUnit.TabIndex = 10;
			this.txtUnit.Text = "";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 24);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(33, 16);
			this.label21.TabIndex = 9;
			this.label21.Text = "Units:";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 48);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(40, 16);
			this.label19.TabIndex = 7;
			this.label19.Text = "Width:";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 72);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(40, 16);
			this.label20.TabIndex = 6;
			this.label20.Text = "Height:";
			// 
			// Remove
			// 
			this.Remove.ImageIndex = 3;
			this.Remove.Tag = "tagRemove";
			this.Remove.ToolTipText = "Remove";
			// 
			// Line
			// 
			this.Line.ImageIndex = 0;
			this.Line.Tag = "tagLine";
			this.Line.ToolTipText = "Line";
			// 
			// tbrPatterns
			// 
			this.tbrPatterns.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						   this.Offset,
																						   this.OffsetInOut,
																						   this.Line,
																						   this.Remove});
			this.tbrPatterns.ButtonSize = new System.Drawing.Size(16, 16);
			this.tbrPatterns.DropDownArrows = true;
			this.tbrPatterns.ImageList = this.imageList1;
			this.tbrPatterns.Location = new System.Drawing.Point(0, 0);
			this.tbrPatterns.Name = "tbrPatterns";
			this.tbrPatterns.ShowToolTips = true;
			this.tbrPatterns.Size = new System.Drawing.Size(366, 28);
			this.tbrPatterns.TabIndex = 0;
			this.tbrPatterns.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbrPatterns_ButtonClick);
			// 
			// Offset
			// 
			this.Offset.ImageIndex = 1;
			this.Offset.Tag = "tagOffset";
			this.Offset.ToolTipText = "Offset";
			// 
			// OffsetInOut
			// 
			this.OffsetInOut.ImageIndex = 2;
			this.OffsetInOut.Tag = "tagOffsetInOut";
			this.OffsetInOut.ToolTipText = "Offset in & out";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.hatchOffsetFrame);
			this.groupBox2.Controls.Add(this.hatchLineFrame);
			this.groupBox2.Controls.Add(this.hatchOffsetInOutFrame);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(111, 28);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(255, 303);
			this.groupBox2.TabIndex = 13;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Pattern Parameters";
			// 
			// hatchOffsetFrame
			// 
			this.hatchOffsetFrame.Controls.Add(this.label16);
			this.hatchOffsetFrame.Controls.Add(this.offsetCornerStyleComboBox);
			this.hatchOffsetFrame.Controls.Add(this.cmbOffsetDir);
			this.hatchOffsetFrame.Controls.Add(this.label9);
			this.hatchOffsetFrame.Controls.Add(this.label10);
			this.hatchOffsetFrame.Controls.Add(this.txtOffsetGap);
			this.hatchOffsetFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hatchOffsetFrame.Location = new System.Drawing.Point(3, 16);
			this.hatchOffsetFrame.Name = "hatchOffsetFrame";
			this.hatchOffsetFrame.Size = new System.Drawing.Size(249, 284);
			this.hatchOffsetFrame.TabIndex = 1;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(12, 72);
			this.label16.Name = "label16";
			this.label16.TabIndex = 16;
			this.label16.Text = "Offset Corner Style";
			// 
			// offsetCornerStyleComboBox
			// 
			this.offsetCornerStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.offsetCornerStyleComboBox.Items.AddRange(new object[] {
																		   "Sharp",
																		   "Smooth With Lines"});
			this.offsetCornerStyleComboBox.Location = new System.Drawing.Point(120, 68);
			this.offsetCornerStyleComboBox.Name = "offsetCornerStyleComboBox";
			this.offsetCornerStyleComboBox.Size = new System.Drawing.Size(121, 21);
			this.offsetCornerStyleComboBox.TabIndex = 15;
			// 
			// cmbOffsetDir
			// 
			this.cmbOffsetDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOffsetDir.Items.AddRange(new object[] {
															  "Outward to Inward",
															  "Inward to Outward"});
			this.cmbOffsetDir.Location = new System.Drawing.Point(120, 40);
			this.cmbOffsetDir.Name = "cmbOffsetDir";
			this.cmbOffsetDir.Size = new System.Drawing.Size(121, 21);
			this.cmbOffsetDir.TabIndex = 13;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(12, 44);
			this.label9.Name = "label9";
			this.label9.TabIndex = 12;
			this.label9.Text = "Offset Direction";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(12, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(112, 16);
			this.label10.TabIndex = 9;
			this.label10.Text = "Offset Gap";
			// 
			// txtOffsetGap
			// 
			this.txtOffsetGap.Location = new System.Drawing.Point(192, 12);
			this.txtOffsetGap.MaxLength = 8;
			this.txtOffsetGap.Name = "txtOffsetGap";
			this.txtOffsetGap.Size = new System.Drawing.Size(48, 20);
			this.txtOffsetGap.TabIndex = 8;
			this.txtOffsetGap.Text = "0.01";
			this.txtOffsetGap.TextChanged += new System.EventHandler(this.txtOffsetGap_TextChanged);
			// 
			// hatchLineFrame
			// 
			this.hatchLineFrame.Controls.Add(this.groupBox3);
			this.hatchLineFrame.Controls.Add(this.textBoxOffsetValue);
			this.hatchLineFrame.Controls.Add(this.label12);
			this.hatchLineFrame.Controls.Add(this.label3);
			this.hatchLineFrame.Controls.Add(this.comboBoxConerStyle);
			this.hatchLineFrame.Controls.Add(this.label11);
			this.hatchLineFrame.Controls.Add(this.textBoxLineSpaceValue);
			this.hatchLineFrame.Controls.Add(this.chkWithOffset);
			this.hatchLineFrame.Controls.Add(this.cmbHatchLinePatternStyle);
			this.hatchLineFrame.Controls.Add(this.cmbBorderGapDir);
			this.hatchLineFrame.Controls.Add(this.label8);
			this.hatchLineFrame.Controls.Add(this.label7);
			this.hatchLineFrame.Controls.Add(this.label6);
			this.hatchLineFrame.Controls.Add(this.txtBaseY);
			this.hatchLineFrame.Controls.Add(this.label5);
			this.hatchLineFrame.Controls.Add(this.txtBaseX);
			this.hatchLineFrame.Controls.Add(this.label4);
			this.hatchLineFrame.Controls.Add(this.txtLineAngle);
			this.hatchLineFrame.Controls.Add(this.label2);
			this.hatchLineFrame.Controls.Add(this.label1);
			this.hatchLineFrame.Controls.Add(this.txtBorderGap);
			this.hatchLineFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hatchLineFrame.Location = new System.Drawing.Point(3, 16);
			this.hatchLineFrame.Name = "hatchLineFrame";
			this.hatchLineFrame.Size = new System.Drawing.Size(249, 284);
			this.hatchLineFrame.TabIndex = 0;
			this.hatchLineFrame.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(16, 150);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(224, 8);
			this.groupBox3.TabIndex = 24;
			this.groupBox3.TabStop = false;
			// 
			// textBoxOffsetValue
			// 
			this.textBoxOffsetValue.Location = new System.Drawing.Point(192, 168);
			this.textBoxOffsetValue.MaxLength = 8;
			this.textBoxOffsetValue.Name = "textBoxOffsetValue";
			this.textBoxOffsetValue.Size = new System.Drawing.Size(48, 20);
			this.textBoxOffsetValue.TabIndex = 8;
			this.textBoxOffsetValue.Text = "0";
			this.textBoxOffsetValue.TextChanged += new System.EventHandler(this.textBoxOffsetValue_TextChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(12, 172);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(112, 20);
			this.label12.TabIndex = 23;
			this.label12.Text = "Border Gap";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 256);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 22;
			this.label3.Text = "Include Border";
			// 
			// comboBoxConerStyle
			// 
			this.comboBoxConerStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxConerStyle.Items.AddRange(new object[] {
																	"Sharp",
																	"Smooth With Lines"});
			this.comboBoxConerStyle.Location = new System.Drawing.Point(120, 224);
			this.comboBoxConerStyle.Name = "comboBoxConerStyle";
			this.comboBoxConerStyle.Size = new System.Drawing.Size(120, 21);
			this.comboBoxConerStyle.TabIndex = 10;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(12, 228);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.TabIndex = 20;
			this.label11.Text = "Coner Style";
			// 
			// textBoxLineSpaceValue
			// 
			this.textBoxLineSpaceValue.Location = new System.Drawing.Point(192, 12);
			this.textBoxLineSpaceValue.MaxLength = 8;
			this.textBoxLineSpaceValue.Name = "textBoxLineSpaceValue";
			this.textBoxLineSpaceValue.Size = new System.Drawing.Size(48, 20);
			this.textBoxLineSpaceValue.TabIndex = 3;
			this.textBoxLineSpaceValue.Text = "0.01";
			this.textBoxLineSpaceValue.TextChanged += new System.EventHandler(this.textBoxLineSpaceValue_TextChanged);
			// 
			// chkWithOffset
			// 
			this.chkWithOffset.Location = new System.Drawing.Point(224, 253);
			this.chkWithOffset.Name = "chkWithOffset";
			this.chkWithOffset.Size = new System.Drawing.Size(16, 20);
			this.chkWithOffset.TabIndex = 9;
			// 
			// cmbHatchLinePatternStyle
			// 
			this.cmbHatchLinePatternStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbHatchLinePatternStyle.Items.AddRange(new object[] {
																		  "Uni Directional",
																		  "Double Fill",
																		  "Serpentine",
																		  "Serpentine Connected",
																		  "Hatch 2 Times",
																		  "Hatch 3 Times"});
			this.cmbHatchLinePatternStyle.Location = new System.Drawing.Point(120, 68);
			this.cmbHatchLinePatternStyle.Name = "cmbHatchLinePatternStyle";
			this.cmbHatchLinePatternStyle.Size = new System.Drawing.Size(120, 21);
			this.cmbHatchLinePatternStyle.TabIndex = 7;
			// 
			// cmbBorderGapDir
			// 
			this.cmbBorderGapDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBorderGapDir.Items.AddRange(new object[] {
																 "Inward",
																 "Outward"});
			this.cmbBorderGapDir.Location = new System.Drawing.Point(120, 196);
			this.cmbBorderGapDir.Name = "cmbBorderGapDir";
			this.cmbBorderGapDir.Size = new System.Drawing.Size(120, 21);
			this.cmbBorderGapDir.TabIndex = 2;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(12, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(112, 16);
			this.label8.TabIndex = 15;
			this.label8.Text = "Line Gap";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(12, 72);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(112, 16);
			this.label7.TabIndex = 13;
			this.label7.Text = "Style";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "Base Y";
			// 
			// txtBaseY
			// 
			this.txtBaseY.Location = new System.Drawing.Point(192, 124);
			this.txtBaseY.MaxLength = 8;
			this.txtBaseY.Name = "txtBaseY";
			this.txtBaseY.Size = new System.Drawing.Size(48, 20);
			this.txtBaseY.TabIndex = 6;
			this.txtBaseY.Text = "0";
			this.txtBaseY.TextChanged += new System.EventHandler(this.txtBaseY_TextChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 100);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Base X";
			// 
			// txtBaseX
			// 
			this.txtBaseX.Location = new System.Drawing.Point(192, 96);
			this.txtBaseX.MaxLength = 8;
			this.txtBaseX.Name = "txtBaseX";
			this.txtBaseX.Size = new System.Drawing.Size(48, 20);
			this.txtBaseX.TabIndex = 5;
			this.txtBaseX.Text = "0";
			this.txtBaseX.TextChanged += new System.EventHandler(this.txtBaseX_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Line Angle";
			// 
			// txtLineAngle
			// 
			this.txtLineAngle.Location = new System.Drawing.Point(192, 40);
			this.txtLineAngle.MaxLength = 8;
			this.txtLineAngle.Name = "txtLineAngle";
			this.txtLineAngle.Size = new System.Drawing.Size(48, 20);
			this.txtLineAngle.TabIndex = 4;
			this.txtLineAngle.Text = "0";
			this.txtLineAngle.TextChanged += new System.EventHandler(this.txtLineAngle_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 200);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Border Gap Direction";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, -24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "Border Gap";
			this.label1.Visible = false;
			// 
			// txtBorderGap
			// 
			this.txtBorderGap.Location = new System.Drawing.Point(192, -28);
			this.txtBorderGap.Name = "txtBorderGap";
			this.txtBorderGap.Size = new System.Drawing.Size(48, 20);
			this.txtBorderGap.TabIndex = 0;
			this.txtBorderGap.Text = "0";
			this.txtBorderGap.Visible = false;
			// 
			// hatchOffsetInOutFrame
			// 
			this.hatchOffsetInOutFrame.Controls.Add(this.inoutCornerComboBox);
			this.hatchOffsetInOutFrame.Controls.Add(this.label23);
			this.hatchOffsetInOutFrame.Controls.Add(this.label13);
			this.hatchOffsetInOutFrame.Controls.Add(this.txtInOutOutCount);
			this.hatchOffsetInOutFrame.Controls.Add(this.label14);
			this.hatchOffsetInOutFrame.Controls.Add(this.txtInOutOutGap);
			this.hatchOffsetInOutFrame.Controls.Add(this.label15);
			this.hatchOffsetInOutFrame.Controls.Add(this.txtInOutInCount);
			this.hatchOffsetInOutFrame.Controls.Add(this.label17);
			this.hatchOffsetInOutFrame.Controls.Add(this.txtInOutInGap);
			this.hatchOffsetInOutFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hatchOffsetInOutFrame.Location = new System.Drawing.Point(3, 16);
			this.hatchOffsetInOutFrame.Name = "hatchOffsetInOutFrame";
			this.hatchOffsetInOutFrame.Size = new System.Drawing.Size(249, 284);
			this.hatchOffsetInOutFrame.TabIndex = 2;
			this.hatchOffsetInOutFrame.Visible = false;
			// 
			// inoutCornerComboBox
			// 
			this.inoutCornerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.inoutCornerComboBox.Items.AddRange(new object[] {
																	 "Sharp",
																	 "Smooth with Lines"});
			this.inoutCornerComboBox.Location = new System.Drawing.Point(124, 124);
			this.inoutCornerComboBox.Name = "inoutCornerComboBox";
			this.inoutCornerComboBox.Size = new System.Drawing.Size(116, 21);
			this.inoutCornerComboBox.TabIndex = 36;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(12, 128);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(112, 16);
			this.label23.TabIndex = 35;
			this.label23.Text = "Coner Style";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(12, 100);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(123, 16);
			this.label13.TabIndex = 27;
			this.label13.Text = "Outward Offset Count";
			// 
			// txtInOutOutCount
			// 
			this.txtInOutOutCount.Location = new System.Drawing.Point(192, 96);
			this.txtInOutOutCount.MaxLength = 8;
			this.txtInOutOutCount.Name = "txtInOutOutCount";
			this.txtInOutOutCount.Size = new System.Drawing.Size(48, 20);
			this.txtInOutOutCount.TabIndex = 26;
			this.txtInOutOutCount.Text = "0";
			this.txtInOutOutCount.TextChanged += new System.EventHandler(this.txtInOutOutCount_TextChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(12, 72);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(112, 16);
			this.label14.TabIndex = 25;
			this.label14.Text = "Outward Offset Gap";
			// 
			// txtInOutOutGap
			// 
			this.txtInOutOutGap.Location = new System.Drawing.Point(192, 68);
			this.txtInOutOutGap.MaxLength = 8;
			this.txtInOutOutGap.Name = "txtInOutOutGap";
			this.txtInOutOutGap.Size = new System.Drawing.Size(48, 20);
			this.txtInOutOutGap.TabIndex = 24;
			this.txtInOutOutGap.Text = "0";
			this.txtInOutOutGap.TextChanged += new System.EventHandler(this.txtInOutOutGap_TextChanged);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(12, 44);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(112, 16);
			this.label15.TabIndex = 23;
			this.label15.Text = "Inward Offset Count";
			// 
			// txtInOutInCount
			// 
			this.txtInOutInCount.Location = new System.Drawing.Point(192, 40);
			this.txtInOutInCount.MaxLength = 8;
			this.txtInOutInCount.Name = "txtInOutInCount";
			this.txtInOutInCount.Size = new System.Drawing.Size(48, 20);
			this.txtInOutInCount.TabIndex = 22;
			this.txtInOutInCount.Text = "0";
			this.txtInOutInCount.TextChanged += new System.EventHandler(this.txtInOutInCount_TextChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(12, 16);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(112, 16);
			this.label17.TabIndex = 20;
			this.label17.Text = "Inward Offset Gap";
			// 
			// txtInOutInGap
			// 
			this.txtInOutInGap.Location = new System.Drawing.Point(192, 12);
			this.txtInOutInGap.MaxLength = 8;
			this.txtInOutInGap.Name = "txtInOutInGap";
			this.txtInOutInGap.Size = new System.Drawing.Size(48, 20);
			this.txtInOutInGap.TabIndex = 19;
			this.txtInOutInGap.Text = "0";
			this.txtInOutInGap.TextChanged += new System.EventHandler(this.txtInOutInGap_TextChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.grpDrawing);
			this.panel2.Controls.Add(this.grpPatterns);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 28);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(108, 303);
			this.panel2.TabIndex = 3;
			// 
			// HatchSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(366, 367);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.tbrPatterns);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HatchSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Hatch";
			this.panel1.ResumeLayout(false);
			this.grpPatterns.ResumeLayout(false);
			this.grpDrawing.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.hatchOffsetFrame.ResumeLayout(false);
			this.hatchLineFrame.ResumeLayout(false);
			this.hatchOffsetInOutFrame.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void tbrPatterns_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatches on the Tag strings assigned to the toolbar buttons in
			// InitializeComponent, so a renamed tag must change in both places. A tag that matches
			// no case does nothing.
			switch((string)e.Button.Tag)
			{
				case "tagLine":
					AddPatternLine();
					break;

				case "tagOffset":
					AddPatternOffset();		
					break;
				
				case "tagOffsetInOut":
					AddPatternOffsetInOut();
					break;
				case "tagRemove":
					RemovePattern();
					break;
			}
		}

		#region Add Patterns

		/// <summary>
		/// Adds an offset-fill pattern with a gap of 0.01 and direction InwardToOut.
		/// </summary>
		private void AddPatternOffset()
		{
			hatchOffsetFrame.Visible = true;
			hatchOffsetInOutFrame.Visible = false;
			hatchLineFrame.Visible = false;

			LORDERIAHatchExPattern offset = new LORDERIAHatchExPatternOffSetFill();
			// Both variables refer to one object. The cast is only there to reach the
			// offset-specific properties.
			LORDERIAHatchExPatternOffSetFill offsetPattern = (LORDERIAHatchExPatternOffSetFill)offset;

			offsetPattern.OffSetGap=0.01;
			offsetPattern.Direction = HatchOffsetStyle.InwardToOut;

			TreeNode node = new TreeNode();
			node.Text = "Offset Hatch";
			node.Tag = offsetPattern;
			hatchPatList.Nodes.Add(node);

			offset=offsetPattern;
			patternList.Add(offset);
			// Setting SelectedNode raises BeforeSelect, which saves the previous pattern's fields,
			// and then AfterSelect, which makes the new node's pattern selectedHatch.
			hatchPatList.SelectedNode = hatchPatList.Nodes[hatchPatList.Nodes.Count-1];

			UpdateFrames();
		}

		/// <summary>
		/// Adds an offset in/out pattern with two inward and two outward offsets, each 0.01 apart.
		/// </summary>
		private void AddPatternOffsetInOut()
		{
			hatchOffsetFrame.Visible = false;
			hatchOffsetInOutFrame.Visible = true;
			hatchLineFrame.Visible = false;

			LORDERIAHatchExPattern offInOut=new LORDERIAHatchExPatternOffsetInOut();
			LORDERIAHatchExPatternOffsetInOut offInoutPattern = (LORDERIAHatchExPatternOffsetInOut)offInOut;

			offInoutPattern.InWardCount=2;
			offInoutPattern.InWardGap = 0.01;
			offInoutPattern.OutWardCount=2;
			offInoutPattern.OutWardGap = 0.01;
			
			TreeNode node = new TreeNode();
			node.Text = "In Out Hatch";
			node.Tag = offInoutPattern;
			hatchPatList.Nodes.Add(node);

			offInOut=offInoutPattern;
			patternList.Add(offInOut);
			hatchPatList.SelectedNode = hatchPatList.Nodes[hatchPatList.Nodes.Count-1];

			selectedHatch=offInoutPattern;
			UpdateFrames();
		}

		/// <summary>
		/// Adds a line pattern at base point 0,0 with angle 0 (stored in radians), spacing 0.01, no
		/// safety margin, uni-directional style, sharp corners and an inward border gap.
		/// </summary>
		private void AddPatternLine()
		{			
			hatchLineFrame.Visible = true;
			hatchOffsetFrame.Visible = false;

			LORDERIAHatchExPattern lineHatch = new LORDERIAHatchExPatternLine();
			LORDERIAHatchExPatternLine linePattern = (LORDERIAHatchExPatternLine)lineHatch;
			
			linePattern.BaseX=0;
			linePattern.BaseY=0;
			linePattern.Angle=0;
			linePattern.SpaceValue=0.01;
			linePattern.SafetyMargin=0;
			linePattern.StyleType=HatchLineStyleType.Uni_Directional;
			linePattern.CornerStyle=EN_HatchCornerStyle.SHARP;
			linePattern.BorderGapDirection=HatchLineBorderGapDirection.INWARD;

			TreeNode node = new TreeNode();
			node.Text = "Line Hatch ";
			node.Tag = linePattern;
			hatchPatList.Nodes.Add(node);

			lineHatch=linePattern;
			patternList.Add(lineHatch);
			hatchPatList.SelectedNode = hatchPatList.Nodes[hatchPatList.Nodes.Count-1];

			selectedHatch=lineHatch;
			UpdateFrames();
		}

		#endregion

		/// <summary>
		/// Copies the selected pattern's values into the controls of its frame and shows only that
		/// frame. A null selection leaves all controls unchanged. Enum values are used directly as
		/// combo indices, so the item order set in InitializeComponent must follow each enum's
		/// integer values.
		/// </summary>
		private void UpdateFrames()
		{
			if(selectedHatch != null)
			{
				if(selectedHatch.HatchType==HatchPatternType.Line)
				{
					LORDERIAHatchExPatternLine linePattern = (LORDERIAHatchExPatternLine)selectedHatch;

					hatchOffsetInOutFrame.Visible = false;
					hatchLineFrame.Visible = true;
					hatchOffsetFrame.Visible = false;

					cmbBorderGapDir.SelectedIndex = (int) (linePattern.BorderGapDirection);
					textBoxOffsetValue.Text = linePattern.SafetyMargin.ToString();
					// The angle is stored in radians and shown in degrees, so Math.PI/2 shows as
					// 90. Each Text assignment also fires that box's TextChanged check.
					txtLineAngle.Text =(linePattern.Angle*180/Math.PI).ToString();
					cmbHatchLinePatternStyle.SelectedIndex = (int)linePattern.StyleType;
					comboBoxConerStyle.SelectedIndex = (int)linePattern.CornerStyle;
					txtBaseX.Text = linePattern.BaseX.ToString();
					txtBaseY.Text = linePattern.BaseY.ToString();
					textBoxLineSpaceValue.Text = linePattern.SpaceValue.ToString();
					chkWithOffset.Checked = linePattern.LineWithOffset;
              
				}
				else if(selectedHatch.HatchType==HatchPatternType.OffsetFill)
				{
					LORDERIAHatchExPatternOffSetFill offSetPattern = (LORDERIAHatchExPatternOffSetFill)selectedHatch;
					hatchLineFrame.Visible = false;
					hatchOffsetFrame.Visible = true;
					hatchOffsetInOutFrame.Visible = false;

					offsetCornerStyleComboBox.SelectedIndex =(int)offSetPattern.CornerStyle;
					txtOffsetGap.Text = offSetPattern.OffSetGap.ToString();
					cmbOffsetDir.SelectedIndex = ( (int)offSetPattern.Direction);  
				}
				else if(selectedHatch.HatchType ==HatchPatternType.OffsetInOut)
				{
					LORDERIAHatchExPatternOffsetInOut offInOutPattern = (LORDERIAHatchExPatternOffsetInOut)selectedHatch;
					hatchLineFrame.Visible = false;
					hatchOffsetFrame.Visible = false;
					hatchOffsetInOutFrame.Visible = true;

					txtInOutInGap.Text = offInOutPattern.InWardGap.ToString();
					txtInOutOutGap.Text = offInOutPattern.OutWardGap.ToString();
					txtInOutInCount.Text = offInOutPattern.InWardCount.ToString();
					txtInOutOutCount.Text = offInOutPattern.OutWardCount.ToString();
					inoutCornerComboBox.SelectedIndex = (int)offInOutPattern.CornerStyle;
				}
			}
		}

		/// <summary>
		/// Runs before any selection change, whether from a click or from code. If the current
		/// fields parse, they are saved into the current pattern. Otherwise the change is
		/// cancelled, which keeps the user on the pattern with the bad value.
		/// </summary>
		private void hatchPatList_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if(ValidateTextBoxes())
			{
				UpdateSelectedItem();
			}    
			else
				e.Cancel=true;
			
		}
		
		/// <summary>
		/// Parses the fields of the current pattern type and discards the results, only to see
		/// whether they would throw. With no pattern selected it returns true. On any failure it
		/// shows a message, clears resultValid and returns false.
		/// </summary>
		private bool ValidateTextBoxes() 
		{
			bool retValue=false;
			try
			{
				if(selectedHatch!=null)
				{
					if(selectedHatch.HatchType == HatchPatternType.Line)
					{
						Convert.ToDouble(txtBaseX.Text);
						Convert.ToDouble(txtBaseY.Text);
						Convert.ToDouble(txtLineAngle.Text);
						Convert.ToDouble(textBoxLineSpaceValue.Text);
						Convert.ToDouble(textBoxOffsetValue.Text);
					}
					else if(selectedHatch.HatchType == HatchPatternType.OffsetFill)
					{
						// Offset fill also parses txtBorderGap, a hidden box that starts as "0".
						Convert.ToDouble(txtBorderGap.Text);
						Convert.ToDouble(txtOffsetGap.Text);
					}
					else if(selectedHatch.HatchType == HatchPatternType.OffsetInOut)
					{
						Convert.ToDouble(txtInOutInGap.Text);
						Convert.ToDouble(txtInOutOutGap.Text);
						// Counts must parse as integers here, so "2.5" fails at this point even
						// though the TextChanged handlers accept it as a double.
						Convert.ToInt32(txtInOutInCount.Text);
						Convert.ToInt32(txtInOutOutCount.Text);
					}
				}
				retValue=true;
			}
			catch
			{
				MessageBox.Show("Invalid values found. Please correct them.","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				resultValid=false;
			}			

			return retValue;
		}

		/// <summary>
		/// Does the reverse of UpdateFrames and writes the controls into the selected pattern. It
		/// must follow a successful ValidateTextBoxes, because the Convert calls throw on text that
		/// does not parse.
		/// </summary>
		private void UpdateSelectedItem()
		{
			if(selectedHatch!=null)
			{
				if(selectedHatch.HatchType==HatchPatternType.Line)
				{
					LORDERIAHatchExPatternLine linePattern = (LORDERIAHatchExPatternLine)selectedHatch;  
					
					linePattern.BaseX = Convert.ToDouble(txtBaseX.Text);
					linePattern.BaseY = Convert.ToDouble(txtBaseY.Text);
					linePattern.BorderGapDirection = (HatchLineBorderGapDirection)cmbBorderGapDir.SelectedIndex;
					linePattern.SafetyMargin=Convert.ToDouble(textBoxOffsetValue.Text);
					// Converts the degrees shown back to radians: 90 becomes Math.PI/2.
					linePattern.Angle = Convert.ToDouble(txtLineAngle.Text)*Math.PI/180;
					linePattern.SpaceValue = Convert.ToDouble(textBoxLineSpaceValue.Text);
					linePattern.StyleType = (HatchLineStyleType)cmbHatchLinePatternStyle.SelectedIndex;
					linePattern.LineWithOffset = chkWithOffset.Checked;
					// Line patterns always get DIRECT_OFFSET here. No control sets this value.
					linePattern.Algorithm=EN_HatchAlgorithm.DIRECT_OFFSET;
					linePattern.CornerStyle = (EN_HatchCornerStyle)comboBoxConerStyle.SelectedIndex;
				}
				else if(selectedHatch.HatchType==HatchPatternType.OffsetFill)
				{
					LORDERIAHatchExPatternOffSetFill offsetPattern = (LORDERIAHatchExPatternOffSetFill)selectedHatch;

					offsetPattern.OffSetGap = Convert.ToDouble(txtOffsetGap.Text);
					offsetPattern.Direction = (HatchOffsetStyle)cmbOffsetDir.SelectedIndex;
					offsetPattern.CornerStyle = (EN_HatchCornerStyle)(offsetCornerStyleComboBox.SelectedIndex);

				}
				else if(selectedHatch.HatchType==HatchPatternType.OffsetInOut)
				{
					LORDERIAHatchExPatternOffsetInOut offInOutPattern = (LORDERIAHatchExPatternOffsetInOut)selectedHatch;

					offInOutPattern.InWardGap = Convert.ToDouble(txtInOutInGap.Text);
					offInOutPattern.OutWardGap = Convert.ToDouble(txtInOutOutGap.Text);
					offInOutPattern.InWardCount = Convert.ToInt32(txtInOutInCount.Text);
					offInOutPattern.OutWardCount = Convert.ToInt32(txtInOutOutCount.Text);
					offInOutPattern.CornerStyle = (EN_HatchCornerStyle)inoutCornerComboBox.SelectedIndex;
				}
			}
		}

		private void hatchPatList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The node's Tag is the pattern object itself, so selecting a node makes that pattern
			// current and refills its frame.
			selectedHatch = (LORDERIAHatchExPattern) e.Node.Tag;
			UpdateFrames();
		}

		/// <summary>
		/// On valid input, saves the current pattern and closes the dialog with OK. On invalid
		/// input, clearing AcceptButton and setting both DialogResults to None keeps the form open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(ValidateTextBoxes())
			{
				UpdateSelectedItem();

				if (btnOK.DialogResult != DialogResult.OK)
				{
					btnOK.DialogResult = DialogResult.OK;
					this.DialogResult=DialogResult.OK;

					Close();
				}
			}
			else
			{
				this.AcceptButton = null;
				btnOK.DialogResult =DialogResult.None;
				this.DialogResult = DialogResult.None;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Removes the selected pattern from both patternList and the tree, then selects the last
		/// remaining node. If no nodes are left, it hides every frame.
		/// </summary>
		private void RemovePattern()
		{
			if(hatchPatList.SelectedNode != null)
			{
				patternList.Remove(hatchPatList.SelectedNode.Tag);
				// Cleared before the node is removed, so any BeforeSelect raised during removal
				// has no pattern to write into.
				selectedHatch=null;
				hatchPatList.Nodes.Remove(hatchPatList.SelectedNode);

				if(hatchPatList.Nodes.Count > 0)
				{
					// This selection change also raises AfterSelect, which refreshes the frame for
					// the newly selected pattern.
					this.hatchPatList.SelectedNode = this.hatchPatList.Nodes[this.hatchPatList.Nodes.Count - 1];
					selectedHatch = (LORDERIAHatchExPattern) hatchPatList.SelectedNode.Tag;
				}
				else
				{
					this.hatchPatList.SelectedNode = null;
					selectedHatch=null;

					hatchOffsetFrame.Visible = false;
					hatchLineFrame.Visible = false;
					hatchOffsetInOutFrame.Visible = false;
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Shows the dialog modally. Call it after any SetProperty calls.
		/// </summary>
		public void Initialize()
		{
			// If no drawing size or unit was supplied, the Drawing group is collapsed and the
			// Patterns list fills the left panel.
			if(!showDrawingProperties)
			{
				grpDrawing.Height = 0;
				grpPatterns.Dock=DockStyle.Fill;
			}

			// The offset frame is the one docked panel left visible by the designer, so it is
			// hidden until a pattern is selected.
			hatchOffsetFrame.Visible = false;

			if(ShowDialog()==DialogResult.OK)
			{
                resultValid=true;
			}
		}

	    #endregion

		#region IDialogValueGettersMembers
		
		public bool ResultValid
		{
			get
			{
				return resultValid;
			}
		}

		/// <summary>
		/// Only "patternList" returns a value, and that value is the dialog's own ArrayList, not a
		/// copy. Any other name returns null.
		/// </summary>
		public object GetProperty( string propertyName )
		{
			object retObj=null;
			if(propertyName == "patternList")
				retObj=patternList;
			
			return retObj;
		}

		public void SetProperty( string propertyName, object propertyValue )
		{
			EN_UnitType unit;
			if(propertyName == "Width")
			{
				// The value must be a boxed double, because unboxing a boxed int to double throws.
				// "G6" keeps six significant digits: 12.3456789 becomes "12.3457".
				txtWidth.Text = ((double)propertyValue).ToString("G6");
				showDrawingProperties = true;
			}
			else if(propertyName == "Height")
			{
				txtHeight.Text = ((double)propertyValue).ToString("G6");
				showDrawingProperties = true;
			}
			else if(propertyName == "Unit")
			{
				// Any unit other than INCHES or MILIMETERS is shown as "Logo units". Property
				// names other than Width, Height and Unit are ignored.
				unit = (EN_UnitType)propertyValue;

				if(unit == EN_UnitType.INCHES)
				{
					txtUnit.Text = "Inches";
				}
				else if(unit == EN_UnitType.MILIMETERS)
				{
					txtUnit.Text = "Milimeters";
				}
				else
				{
					txtUnit.Text = "Logo units";
				}
				showDrawingProperties = true;
			}
		}		
	
		#endregion
		#region Event Handler
     
		private void textBoxLineSpaceValue_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(textBoxLineSpaceValue.Text == "-" || Convert.ToDouble(textBoxLineSpaceValue.Text)<0)
				{
					MessageBox.Show("Please enter positive value");
					textBoxLineSpaceValue.Text="0.01";
				}
                
			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				textBoxLineSpaceValue.Text="0.01";
			}
		}

		/// <summary>
		/// Negative angles are allowed. A lone "-" is skipped so the user can finish typing a
		/// negative number. Other text that does not parse, including a cleared box, resets the
		/// angle to 0.
		/// </summary>
		private void txtLineAngle_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(txtLineAngle.Text != "-")
				Convert.ToDouble(txtLineAngle.Text);
			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				txtLineAngle.Text="0";
			}
		}

		/// <summary>
		/// Same rule as the angle box: signed values are allowed and text that does not parse
		/// resets to 0.
		/// </summary>
		private void txtBaseX_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(txtBaseX.Text != "-")
					Convert.ToDouble(txtBaseX.Text);
			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				txtBaseX.Text="0";
			}
		}

		/// <summary>
		/// Same rule as Base X, for the Y coordinate.
		/// </summary>
		private void txtBaseY_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(txtBaseY.Text != "-")
					Convert.ToDouble(txtBaseY.Text);
			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				txtBaseY.Text="0";
			}
		}

		
		/// <summary>
		/// The inward gap must be zero or more. A lone "-", a negative number or text that does not
		/// parse resets it to 0.01.
		/// </summary>
		private void txtInOutInGap_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(txtInOutInGap.Text == "-" ||Convert.ToDouble(txtInOutInGap.Text)<0)
				{
					MessageBox.Show("Please enter positive value");
					txtInOutInGap.Text="0.01";
				}

			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				txtInOutInGap.Text="0.01";
			}
			
		}

		/// <summary>
		/// The count is checked as a double, so a fraction passes here and is only rejected by
		/// ValidateTextBoxes. Bad input resets to 2, the same default AddPatternOffsetInOut uses.
		/// </summary>
		private void txtInOutInCount_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(txtInOutInCount.Text == "-" ||Convert.ToDouble(txtInOutInCount.Text)<0)
				{
					MessageBox.Show("Please enter positive value");
					txtInOutInCount.Text="2";
				}

			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				txtInOutInCount.Text="2";
			}
		}

		/// <summary>
		/// Same non-negative rule and 0.01 reset as the inward gap.
		/// </summary>
		private void txtInOutOutGap_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(txtInOutOutGap.Text == "-" ||Convert.ToDouble(txtInOutOutGap.Text)<0)
				{
					MessageBox.Show("Please enter positive value");
					txtInOutOutGap.Text="0.01";
				}
			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				txtInOutOutGap.Text="0.01";
			}
		}

		/// <summary>
		/// Same check as the inward count, resetting to 2.
		/// </summary>
		private void txtInOutOutCount_TextChanged(object sender, System.EventArgs e)
		{
			
			try
			{
				if(txtInOutOutCount.Text == "-" ||Convert.ToDouble(txtInOutOutCount.Text)<0)
				{
					MessageBox.Show("Please enter positive value");
					txtInOutOutCount.Text="2";
				}

			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				txtInOutOutCount.Text="2";
			}
		}

		/// <summary>
		/// The offset-fill gap must be zero or more and resets to 0.01.
		/// </summary>
		private void txtOffsetGap_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(txtOffsetGap.Text == "-" ||Convert.ToDouble(txtOffsetGap.Text)<0)
				{
					MessageBox.Show("Please enter positive value");
					txtOffsetGap.Text="0.01";
				}

			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				txtOffsetGap.Text="0.01";
			}
		}

		/// <summary>
		/// The line pattern's safety margin must be zero or more and resets to 0.
		/// </summary>
		private void textBoxOffsetValue_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(textBoxOffsetValue.Text == "-" ||Convert.ToDouble(textBoxOffsetValue.Text)<0)
				{
					MessageBox.Show("Please enter positive value");
					textBoxOffsetValue.Text="0";
				}
			}
			catch(Exception)
			{
				MessageBox.Show("Please enter numaric value");
				textBoxOffsetValue.Text="0";
			}
			
		}
		#endregion

		/// <summary>
		/// Calling Close on a modal form with no DialogResult set returns Cancel, so Initialize
		/// leaves resultValid false.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			resultValid=false;
		    Close();	
		}
		

    }
}
