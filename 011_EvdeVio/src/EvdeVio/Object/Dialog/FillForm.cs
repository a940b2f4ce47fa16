/*
 * Edits an ordered list of hatch patterns of four kinds (line, offset, inside/outside offset and
 * helix) in a borderless, topmost dialog. Each kind has its own parameter panel, and m_nType picks
 * which panel ShowUC makes visible. PatternList holds the patterns, and listViewEx1 mirrors it
 * with one item per pattern; the two are linked only by the TagID stored in each item's Tag, and
 * index supplies the next TagID. A caller can assign PatternList and call setType before the form
 * loads. FillForm_Load then seeds a default pattern if the list is empty and builds the list
 * items; after that, the toolbar buttons add or delete patterns, and selecting an item loads its
 * pattern into the matching panel. OK only sets DialogResult, so the caller reads PatternList or
 * calls UpdateHatchPatternData afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Lorderia.Framework.Hatch;
using System.Collections.Generic;

namespace EvdeVio.Object.Dialog
{
	public class FillForm : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.ButtonX buttonX_Ok;
		private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
		private DevComponents.DotNetBar.Bar bar1;
		private DevComponents.DotNetBar.ButtonItem buttonLineHatch;
		private DevComponents.DotNetBar.ButtonItem buttonOffsetHatch;
		private DevComponents.DotNetBar.ButtonItem buttonOffsetInOrOut;
		private DevComponents.DotNetBar.ButtonItem buttonHelixHatch;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
		// 以下是移动窗口的代码
		private bool isInMove;
		/// <summary>
		/// Screen position of the cursor at the last drag step. Each move shifts the form by the
		/// difference from this point and then replaces it.
		/// </summary>
		private Point oldPoint;
		private UserControl1 userControl11;
		private UserControl2 userControl21;
		private UserControl3 userControl31;
		private UserControl4 userControl41;
		private DevComponents.DotNetBar.ButtonItem buttonDelete;
		private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Selected pattern kind: 1 is line, 2 offset, 3 inside/outside offset and 4 helix, while 0
		/// shows no panel. The add buttons and RefreshUI overwrite it, so after a selection it
		/// follows the selected pattern.
		/// </summary>
		private int m_nType = 0;
        /// <summary>
        /// Last values read from the panels by UpdateHatchPatternData, which is the only place
        /// these fields are filled.
        /// </summary>
        private _stLineHatchData m_stLineHatchData;
        private _stOffsetHatchData m_stOffsetHatchData;
        private _stHelixOffsetData m_stHelixOffsetData;
        private _stInOutOffsetData m_stInOutOffsetData;
        List<HatchPattern> m_HatchPatternList = new List<HatchPattern>();

		/// <summary>
		/// Backing list of PatternList. Assigning PatternList replaces it, so patterns and list
		/// items stay linked only through TagID.
		/// </summary>
		List<HatchPattern> m_lstHatchPattern = new List<HatchPattern>();
		/// <summary>
		/// Next TagID to hand out. Each add button uses it and then increments it, and
		/// refreshListView resets it to one past the TagID of the last pattern it lists.
		/// </summary>
		int index = 0;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, while base.Dispose runs
			// in both cases.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// All four parameter panels are children of groupPanel2, so which one the user sees
		/// depends on the show/hide choices made in ShowUC.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillForm));
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.buttonX_Ok = new DevComponents.DotNetBar.ButtonX();
			this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.buttonLineHatch = new DevComponents.DotNetBar.ButtonItem();
			this.buttonOffsetHatch = new DevComponents.DotNetBar.ButtonItem();
			this.buttonOffsetInOrOut = new DevComponents.DotNetBar.ButtonItem();
			this.buttonHelixHatch = new DevComponents.DotNetBar.ButtonItem();
			this.buttonDelete = new DevComponents.DotNetBar.ButtonItem();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.userControl11 = new EvdeVio.Object.Dialog.UserControl1();
			this.userControl21 = new EvdeVio.Object.Dialog.UserControl2();
			this.userControl31 = new EvdeVio.Object.Dialog.UserControl3();
			this.userControl41 = new EvdeVio.Object.Dialog.UserControl4();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			this.groupPanel1.SuspendLayout();
			this.groupPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// buttonX_Ok
			// 
			this.buttonX_Ok.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX_Ok.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			resources.ApplyResources(this.buttonX_Ok, "buttonX_Ok");
			this.buttonX_Ok.Name = "buttonX_Ok";
			this.buttonX_Ok.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.buttonX_Ok.Click += new System.EventHandler(this.buttonXOk_Click);
			// 
			// buttonX_Cancel
			// 
			this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
			this.buttonX_Cancel.Name = "buttonX_Cancel";
			this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
			// 
			// bar1
			// 
			this.bar1.AntiAlias = true;
			resources.ApplyResources(this.bar1, "bar1");
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonLineHatch,
            this.buttonOffsetHatch,
            this.buttonOffsetInOrOut,
            this.buttonHelixHatch,
            this.buttonDelete});
			this.bar1.Name = "bar1";
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.bar1.TabStop = false;
			// 
			// buttonLineHatch
			// 
			this.buttonLineHatch.Image = global::OblaTia.Properties.Resources.线填充16;
			this.buttonLineHatch.Name = "buttonLineHatch";
			resources.ApplyResources(this.buttonLineHatch, "buttonLineHatch");
			this.buttonLineHatch.Click += new System.EventHandler(this.buttonLineHatch_Click);
			// 
			// buttonOffsetHatch
			// 
			this.buttonOffsetHatch.Image = global::OblaTia.Properties.Resources.偏移填充1;
			this.buttonOffsetHatch.Name = "buttonOffsetHatch";
			resources.ApplyResources(this.buttonOffsetHatch, "buttonOffsetHatch");
			this.buttonOffsetHatch.Click += new System.EventHandler(this.buttonOffsetHatch_Click);
			// 
			// buttonOffsetInOrOut
			// 
			this.buttonOffsetInOrOut.Image = global::OblaTia.Properties.Resources.inout填充16;
			this.buttonOffsetInOrOut.Name = "buttonOffsetInOrOut";
			resources.ApplyResources(this.buttonOffsetInOrOut, "buttonOffsetInOrOut");
			this.buttonOffsetInOrOut.Click += new System.EventHandler(this.buttonOffsetInOrOut_Click);
			// 
			// buttonHelixHatch
			// 
			this.buttonHelixHatch.Image = global::OblaTia.Properties.Resources.螺旋填充16;
			this.buttonHelixHatch.Name = "buttonHelixHatch";
			resources.ApplyResources(this.buttonHelixHatch, "buttonHelixHatch");
			this.buttonHelixHatch.Click += new System.EventHandler(this.buttonHelixHatch_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Image = global::OblaTia.Properties.Resources.Clear;
			this.buttonDelete.Name = "buttonDelete";
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// groupPanel1
			// 
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.listViewEx1);
			resources.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.Name = "groupPanel1";
			// 
			// 
			// 
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// listViewEx1
			// 
			// 
			// 
			// 
			this.listViewEx1.Border.Class = "ListViewBorder";
			this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.listViewEx1.FullRowSelect = true;
			resources.ApplyResources(this.listViewEx1, "listViewEx1");
			this.listViewEx1.MultiSelect = false;
			this.listViewEx1.Name = "listViewEx1";
			this.listViewEx1.UseCompatibleStateImageBehavior = false;
			this.listViewEx1.View = System.Windows.Forms.View.List;
			this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
			// 
			// groupPanel2
			// 
			this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel2.Controls.Add(this.userControl11);
			this.groupPanel2.Controls.Add(this.userControl21);
			this.groupPanel2.Controls.Add(this.userControl31);
			this.groupPanel2.Controls.Add(this.userControl41);
			resources.ApplyResources(this.groupPanel2, "groupPanel2");
			this.groupPanel2.Name = "groupPanel2";
			// 
			// 
			// 
			this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel2.Style.BackColorGradientAngle = 90;
			this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderBottomWidth = 1;
			this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderLeftWidth = 1;
			this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderRightWidth = 1;
			this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel2.Style.BorderTopWidth = 1;
			this.groupPanel2.Style.CornerDiameter = 4;
			this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// userControl11
			// 
			this.userControl11.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.userControl11, "userControl11");
			this.userControl11.Name = "userControl11";
			// 
			// userControl21
			// 
			this.userControl21.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.userControl21, "userControl21");
			this.userControl21.Name = "userControl21";
			// 
			// userControl31
			// 
			this.userControl31.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.userControl31, "userControl31");
			this.userControl31.Name = "userControl31";
			// 
			// userControl41
			// 
			this.userControl41.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.userControl41, "userControl41");
			this.userControl41.Name = "userControl41";
			// 
			// FillForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
			this.Controls.Add(this.groupPanel2);
			this.Controls.Add(this.groupPanel1);
			this.Controls.Add(this.bar1);
			this.Controls.Add(this.buttonX_Cancel);
			this.Controls.Add(this.buttonX_Ok);
			this.Controls.Add(this.labelX1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FillForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FillForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			this.groupPanel1.ResumeLayout(false);
			this.groupPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Builds the controls, then loads five icon bitmaps from the "icon" folder beside the
		/// executable and hands them, in this order, to the line panel's bitmapList. A missing file
		/// makes the Bitmap constructor throw, so the form cannot be created without these files.
		/// </summary>
		public FillForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // 添加位图到位图列表
            List<Bitmap> bitmaps = new List<Bitmap>();
            // 获取exe所在的目录
            string exeDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // 构建文件的完整路径（GDI+ 自己打开文件，路径用系统的分隔符）
            string imagePath1 = System.IO.Path.Combine(exeDirectory, "icon", "Unidirectional.png");
            string imagePath2 = System.IO.Path.Combine(exeDirectory, "icon", "Serpentine.png");
            string imagePath3 = System.IO.Path.Combine(exeDirectory, "icon", "SerpentineConnected.png");
            string imagePath4 = System.IO.Path.Combine(exeDirectory, "icon", "Hatch2Times.png");
            string imagePath5 = System.IO.Path.Combine(exeDirectory, "icon", "Hatch3Times.png");
            // 加载文件
            bitmaps.Add(new Bitmap(imagePath1));
            bitmaps.Add(new Bitmap(imagePath2)); 
            bitmaps.Add(new Bitmap(imagePath3));
            bitmaps.Add(new Bitmap(imagePath4));
            bitmaps.Add(new Bitmap(imagePath5));
            // 将位图列表设置到UserControl1
            userControl11.bitmapList = bitmaps;
		}
		//以下代码是移动窗口
		private void InitializeEasyMove()
		{
			// Called from FillForm_Load, so dragging the form only works once it has loaded.
			isInMove = false;
			MouseDown += new System.Windows.Forms.MouseEventHandler(this.EasyMove_MouseDown);
			MouseUp += new System.Windows.Forms.MouseEventHandler(this.EasyMove_MouseUp);
			MouseMove += new System.Windows.Forms.MouseEventHandler(this.EasyMove_MouseMove);
		}

		/// <summary>
		/// Drags the form while the button is held. For example, with oldPoint at (100, 100) and
		/// the cursor now at (110, 95), Location moves by (+10, −5). Screen coordinates are used
		/// because client coordinates shift along with the form.
		/// </summary>
		private void EasyMove_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (isInMove)
			{
				Point newPoint = PointToScreen(e.Location);
				// The form moves when X or Y changed.
				if (newPoint.X != oldPoint.X || newPoint.Y != oldPoint.Y)
				{
					Location = new Point(Location.X + newPoint.X - oldPoint.X,
						Location.Y + newPoint.Y - oldPoint.Y);
					oldPoint = newPoint;
				}
			}
		}

		private void EasyMove_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			isInMove = false;
		}

		private void EasyMove_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			isInMove = true;
			// The start point is recorded in screen coordinates so that later moves compare like
			// with like.
			oldPoint = PointToScreen(e.Location);
		}
		//以上代码是移动窗口
		public void setType(int nType)
		{
			// Only stores the kind; ShowUC must be called to change which panel is visible.
			m_nType = nType;
		}

		public int getType()
		{
			return m_nType;
		}
		/// <summary>
		/// The item text here is a fixed string, not taken from DialogResource like the items the
		/// add buttons create.
		/// </summary>
		public void showListViewItem()
		{
			ListViewItem tmpItem = new ListViewItem();
			listViewEx1.BeginUpdate();
			tmpItem.Text = "Line";
			tmpItem.Selected = true;
			listViewEx1.Items.Add(tmpItem);
			listViewEx1.EndUpdate();
		}
		public void ShowUC()
		{
			// Shows the panel for m_nType and hides the other three. Type 0 hides all four, and
			// any other value leaves visibility as it was.
			switch(m_nType)
			{
				case 0:
					userControl11.Hide();
					userControl21.Hide();
					userControl31.Hide();
					userControl41.Hide();
					break;
				case 1:
					userControl11.Show();
					userControl21.Hide();
					userControl31.Hide();
					userControl41.Hide();
					break;
				case 2:
					userControl21.Show();
					userControl11.Hide();
					userControl31.Hide();
					userControl41.Hide();
					break;
				case 3:
					userControl31.Show();
					userControl11.Hide();
					userControl21.Hide();
					userControl41.Hide();
					break;
				case 4:
					userControl41.Show();
					userControl11.Hide();
					userControl21.Hide();
					userControl31.Hide();
					break;
				default:
					break;
			}
		}
		private void buttonXOk_Click(object sender, System.EventArgs e)
		{
			// Every panel, visible or not, must pass the IsTextempty check. If any fails, the
			// click is ignored and the dialog stays open.
			if (userControl11.IsTextempty() || userControl21.IsTextempty() || userControl31.IsTextempty() || userControl41.IsTextempty())
			{
				return;
			}
			// For a form opened with ShowDialog, setting DialogResult closes it and returns OK to
			// the caller.
			this.DialogResult = DialogResult.OK;

            setType(m_nType);
		}

        /// <summary>
        /// Reads the current values from the panel for HatchType and builds a new pattern of that
        /// kind. It tags the pattern with the current index without advancing it and appends it to
        /// aPatternList, which need not be PatternList. Each branch also stores the values it read
        /// in the matching m_st field, and a HatchType outside 1–4 adds nothing.
        /// </summary>
        public void UpdateHatchPatternData(int HatchType, List<HatchPattern> aPatternList)
        {
            switch (HatchType)
            {
                case 1:
					HatchPatternLine tmpHatchPatternLine = new HatchPatternLine();

                    m_stLineHatchData = GetLineHatchData();						              

					// The panel angle is in degrees but the pattern takes radians.
					// 0.017453292519943295 is π/180, so 90 becomes about 1.5708.
					tmpHatchPatternLine.Angle = (float)(m_stLineHatchData._LineHatchAngle * 0.017453292519943295);
					tmpHatchPatternLine.BaseX = m_stLineHatchData._LineHatchBaseX;
					tmpHatchPatternLine.BaseY = m_stLineHatchData._LineHatchBaseY;
					tmpHatchPatternLine.BorderGap = m_stLineHatchData._lineHatchBorderGap;
					tmpHatchPatternLine.Spacing = m_stLineHatchData._LineHatchSpace;
					tmpHatchPatternLine.LineStyle = m_stLineHatchData._LineHatchLineStyle;
					// Every kind built in this method gets the oaSeq offset algorithm, whatever
					// the panels hold.
					tmpHatchPatternLine.OffsetAlgorithm = HatchOffsetAlgorithm.oaSeq;
					tmpHatchPatternLine.CornerStyle = m_stLineHatchData._LineHatchTurnType;
					tmpHatchPatternLine.BorderGapDirection = m_stLineHatchData._LineHatchDirection;
					tmpHatchPatternLine.TagID = index;
					tmpHatchPatternLine.ConnectFrame = m_stLineHatchData._nConnectFrame;
					tmpHatchPatternLine.GlobalCal = m_stLineHatchData._nGlobal;
					tmpHatchPatternLine.FillTimes = m_stLineHatchData._nFillTimes;
					tmpHatchPatternLine.OffsetAngle = m_stLineHatchData._nOffsetAngle;

					tmpHatchPatternLine.FirstLineOffset = m_stLineHatchData._nFirstLineOffset;

                    tmpHatchPatternLine.InwardScale = m_stLineHatchData._nInwardScale;
                    tmpHatchPatternLine.EndLineOffset = m_stLineHatchData._nEndLineOffset;

                    aPatternList.Add(tmpHatchPatternLine);
                    break;
                case 2:
                    HatchPatternOffset tmpHatchPatternOffset = new HatchPatternOffset();
                    m_stOffsetHatchData = GetOffsetHatchData();

                    tmpHatchPatternOffset.OffsetGap = m_stOffsetHatchData._OffsetSpace;
                    tmpHatchPatternOffset.CornerStyle = m_stOffsetHatchData._offsetTurnType;
                    tmpHatchPatternOffset.OffsetStyle = m_stOffsetHatchData._OffsetHatchDirection;
                    tmpHatchPatternOffset.OffsetAlgorithm = HatchOffsetAlgorithm.oaSeq;
                    tmpHatchPatternOffset.TagID = index;
                    aPatternList.Add(tmpHatchPatternOffset);
                    break;
                case 3:
                    HatchPatternOffsetInOut tmpHatchPatternOffsetInOut = new HatchPatternOffsetInOut();

                    m_stInOutOffsetData = GetInOutOffsetData();

                    tmpHatchPatternOffsetInOut.InsideOffsetGap = m_stInOutOffsetData._InOffsetSpace;
                    tmpHatchPatternOffsetInOut.InsideOffsetCount = m_stInOutOffsetData._InOffsetTimes;
                    tmpHatchPatternOffsetInOut.OutsideOffsetGap = m_stInOutOffsetData._outOffsetSpace;
                    tmpHatchPatternOffsetInOut.OutsideOffsetCount = m_stInOutOffsetData._OutOffsetTimes;
                    tmpHatchPatternOffsetInOut.CornerStyle = m_stInOutOffsetData._InOutOffsetTurnType;
                    tmpHatchPatternOffsetInOut.OffsetAlgorithm = HatchOffsetAlgorithm.oaSeq;
                    tmpHatchPatternOffsetInOut.TagID = index;
                    aPatternList.Add(tmpHatchPatternOffsetInOut);

                    break;
                case 4:
                    HatchPatternHelix tmpHatchPatternHelix = new HatchPatternHelix();

                    m_stHelixOffsetData = GetHelixOffsetData();

                    tmpHatchPatternHelix.HelixGap = m_stHelixOffsetData._HelixOffsetSpace;
                    tmpHatchPatternHelix.HelixStyle = m_stHelixOffsetData._HelixOffsetDirection;
                    tmpHatchPatternHelix.CornerStyle = m_stHelixOffsetData._HelixTurnType;
                    tmpHatchPatternHelix.OffsetAlgorithm = HatchOffsetAlgorithm.oaSeq;
                    tmpHatchPatternHelix.TagID = index;
                    aPatternList.Add(tmpHatchPatternHelix);
                    break;
                default:
                    break;
            }            
        }

		/// <summary>
		/// Drag handlers are attached here; then the list view is built from PatternList, including
		/// any pattern seeded below.
		/// </summary>
		private void FillForm_Load(object sender, System.EventArgs e)
		{
			InitializeEasyMove();
            
            // With no patterns from the caller, one default pattern of the type given to setType
            // is seeded under tag 0, with the values its panel shows (a line pattern only its
            // spacing). Type 0 seeds nothing.
            if (PatternList.Count == 0)
            {
                switch (m_nType)
                {
                    case 1:
                        HatchPatternLine line = new HatchPatternLine();
                        line.TagID = index;;
                        line.Spacing = float.Parse(userControl11.GetHatchSpace());
                        m_lstHatchPattern.Add(line);
                        break;
                    case 2:
                        HatchPatternOffset offset = new HatchPatternOffset();
                        offset.TagID = index;
                        m_lstHatchPattern.Add(offset);
                        break;
                    case 3:
                        HatchPatternOffsetInOut inoroffset = userControl31.GetInOutOffsetPattern(null);
                        inoroffset.TagID = index;
                        m_lstHatchPattern.Add(inoroffset);
                        break;
                    case 4:
                        HatchPatternHelix helix = userControl41.GetHelixHatchPattern(null);
                        helix.TagID = index;
                        m_lstHatchPattern.Add(helix);
                        break;
                    default:
                        break;
                }
            }

			// Builds one item per pattern and sets index past the last TagID, so later adds
			// continue numbering from there.
			refreshListView();
		}

		private void buttonLineHatch_Click(object sender, System.EventArgs e)
		{
			// Adding is blocked while any of the four panels fails IsTextempty, the same check the
			// OK button uses.
			if(userControl11.IsTextempty() || userControl21.IsTextempty() || userControl31.IsTextempty() || userControl41.IsTextempty())
			{
				return;
			}
			// The type and panel are switched first. Only the spacing is copied from the line
			// panel into the new pattern, and its other fields keep whatever HatchPatternLine sets
			// on construction.
			m_nType = 1;
			ShowUC();
			HatchPatternLine tmpHatchPatternLine = new HatchPatternLine();
			tmpHatchPatternLine.TagID = index;
			tmpHatchPatternLine.Spacing = float.Parse(userControl11.GetHatchSpace());
			// The pattern and its list item share index as TagID and Tag, which is how delete and
			// selection find the pattern again. Index advances only after both have been added.
			m_lstHatchPattern.Add(tmpHatchPatternLine);
			int Count = m_lstHatchPattern.Count;
			ListViewItem tmpItem = new ListViewItem();
			listViewEx1.BeginUpdate();
			tmpItem.Text = OblaTia.DialogResource._70;// "线填充";
			tmpItem.Selected = true;
			tmpItem.Tag = index;
			listViewEx1.Items.Add(tmpItem);
			listViewEx1.EndUpdate();
			index++;
		}

		private void buttonOffsetHatch_Click(object sender, System.EventArgs e)
		{
			if(userControl11.IsTextempty() || userControl21.IsTextempty() || userControl31.IsTextempty() || userControl41.IsTextempty())
			{
				return;
			}
			m_nType = 2;
			ShowUC();
			// The offset pattern is added with its constructor values, not the panel's values.
			HatchPatternOffset tmpHatchPatternOffset = new HatchPatternOffset();
			tmpHatchPatternOffset.TagID = index;
			m_lstHatchPattern.Add(tmpHatchPatternOffset);
			int Count = m_lstHatchPattern.Count;
			ListViewItem tmpItem = new ListViewItem();
			listViewEx1.BeginUpdate();
			tmpItem.Text = OblaTia.DialogResource._71;// "偏移填充";
			tmpItem.Selected = true;
			tmpItem.Tag = index;
			listViewEx1.Items.Add(tmpItem);
			listViewEx1.EndUpdate();
			index++;
		}

		private void buttonOffsetInOrOut_Click(object sender, System.EventArgs e)
		{
			if(userControl11.IsTextempty() || userControl21.IsTextempty() || userControl31.IsTextempty() || userControl41.IsTextempty())
			{
				return;
			}
			m_nType = 3;
			ShowUC();
			// The inside/outside panel builds the pattern itself from its current values, with
			// null passed as the argument.
			HatchPatternOffsetInOut tmpHatchPatternInOutOffset = userControl31.GetInOutOffsetPattern(null);
			tmpHatchPatternInOutOffset.TagID = index;
			m_lstHatchPattern.Add(tmpHatchPatternInOutOffset);
			int Count = m_lstHatchPattern.Count;
			ListViewItem tmpItem = new ListViewItem();
			listViewEx1.BeginUpdate();
			tmpItem.Text = OblaTia.DialogResource._72;// "内外偏填充";
			tmpItem.Selected = true;
			tmpItem.Tag = index;
			listViewEx1.Items.Add(tmpItem);
			listViewEx1.EndUpdate();
			index++;
		}

		private void buttonHelixHatch_Click(object sender, System.EventArgs e)
		{
			if(userControl11.IsTextempty() || userControl21.IsTextempty() || userControl31.IsTextempty() || userControl41.IsTextempty())
			{
				return;
			}
			m_nType = 4;
			ShowUC();
			// Built by the helix panel from its current values, as in buttonOffsetInOrOut_Click.
			HatchPatternHelix tmpHatchPatternHelix = userControl41.GetHelixHatchPattern(null);
			tmpHatchPatternHelix.TagID = index;
			m_lstHatchPattern.Add(tmpHatchPatternHelix);
			int Count = m_lstHatchPattern.Count;
			ListViewItem tmpItem = new ListViewItem();
			listViewEx1.BeginUpdate();
			tmpItem.Text = OblaTia.DialogResource._73;// "螺旋填充";
			tmpItem.Selected = true;
			tmpItem.Tag = index;
			listViewEx1.Items.Add(tmpItem);
			listViewEx1.EndUpdate();
			index++;
		}

		private void buttonX_Cancel_Click(object sender, System.EventArgs e)
		{
			// Closes without setting DialogResult, so a dialog shown modally returns Cancel.
			Close();
		}

		/// <summary>
		/// Hides only the panel matching the pattern's Style; any other style changes nothing.
		/// </summary>
		private void HideUserControl(HatchPattern aHatchPattern)
		{
			switch (aHatchPattern.Style)
			{
				case HatchingStyle.Line:
					userControl11.Hide();
					break;
				case HatchingStyle.OffsetFill:
					userControl21.Hide();
					break;
				case HatchingStyle.OffsetInOut:
					userControl31.Hide();
					break;
				case HatchingStyle.Helix:
					userControl41.Hide();
					break;
			}
		}

		/// <summary>
		/// For the selected item (MultiSelect is off, so there is at most one), removes the first
		/// pattern whose TagID matches the item's Tag, then removes the item and selects the last
		/// remaining one. TagID and Tag are compared as strings because Tag is an object holding a
		/// boxed int.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			int i = 0;
			foreach(ListViewItem tmpitem in listViewEx1.SelectedItems)
			{
				i = 0;
				for(; i < PatternList.Count; i++)
				{
					if (PatternList[i].TagID.ToString() == tmpitem.Tag.ToString())
					{
						// When this is the only item, the panel of the first pattern is hidden,
						// since no item will be left to select.
						if (listViewEx1.Items.Count == 1)
						{
                            HideUserControl(PatternList[0]);
						}
						PatternList.Remove(PatternList[i]);
						break;
					}
				}
				listViewEx1.BeginUpdate();
				listViewEx1.Items.Remove(tmpitem);
				if (listViewEx1.Items.Count > 0)
				listViewEx1.Items[listViewEx1.Items.Count - 1].Selected = true;
				listViewEx1.EndUpdate();
			}
		}

		public void removeSelect()
		{
		}

		/// <summary>
		/// These Get and Set wrappers forward to the panel for each kind, and each Set method
		/// returns whatever its panel returns.
		/// </summary>
		public _stLineHatchData GetLineHatchData()
		{
			return userControl11.GetLineHatchData();
		}

		public HatchPatternLine SetHatchPatternLine(HatchPatternLine aHatchPatternLine)
		{
			return userControl11.SetHatchPatternLine(aHatchPatternLine);
		}
		public _stOffsetHatchData GetOffsetHatchData()
		{
			return userControl21.GetOffsetHatchData();
		}

		public HatchPatternOffset SetOffsetHatchPattern(HatchPatternOffset aHatchPatternOffset)
		{
			return userControl21.SetOffsetHatchPattern(aHatchPatternOffset);
		}

		public _stHelixOffsetData GetHelixOffsetData()
		{
			return userControl41.GetHelixOffsetData();
		}

		public HatchPatternHelix SetHelixHatchPattern(HatchPatternHelix aHatchPatternHelix)
		{
			return userControl41.SetHelixHatchPattern(aHatchPatternHelix);
		}

		public _stInOutOffsetData GetInOutOffsetData()
		{
			return userControl31.GetInOutOffsetData();
		}

		public HatchPatternOffsetInOut SetInOutOffsetPattern(HatchPatternOffsetInOut aHatchPatternOffsetInOut)
		{
			return userControl31.SetInOutOffsetPattern(aHatchPatternOffsetInOut);
		}

		/// <summary>
		/// Assigning this replaces the list the form edits. Setting it before the form loads makes
		/// FillForm_Load list those patterns instead of seeding one. Reading it after OK gives the
		/// edited list, the same instance that was assigned.
		/// </summary>
		public List<HatchPattern> PatternList
		{
			get{return m_lstHatchPattern;}
			set{m_lstHatchPattern = value;}
		}

		private void listViewEx1_SelectedIndexChanged(object sender, System.EventArgs e)
		{						
			// 将线填充参数传入当前参数容器中	
			int i = 0;
			foreach(ListViewItem tmpitem in listViewEx1.SelectedItems)
			{
				// Searches from the newest pattern backwards and stops at the first TagID that
				// matches. The item showListViewItem adds after OK has no tag and matches none
				// (Mono raises this event for an item added as selected).
				i = PatternList.Count - 1;
				for (; i >= 0; i--)
				{
					if (PatternList[i].TagID.ToString() == Convert.ToString(tmpitem.Tag))
					{						
						TransHatchPattern(PatternList[i]);
						RefreshUI(PatternList[i]);
						break;
					}
				}
			}
			// Invalidate(true) repaints the form and its child controls so the newly shown panel
			// is drawn.
			this.Invalidate(true);
		}

		/// <summary>
		/// Passes the pattern to the panel for its Style. Each cast requires Style to match the
		/// concrete type, otherwise it throws InvalidCastException, and a Style that is none of
		/// these four does nothing.
		/// </summary>
		public void TransHatchPattern( HatchPattern aPattern)
		{
			switch(aPattern.Style)
			{
				case HatchingStyle.Line:
					userControl11.TransPatternLine((HatchPatternLine)aPattern);
					break;
				case HatchingStyle.OffsetFill:
					userControl21.TransOffsetPattern((HatchPatternOffset)aPattern);
					break;
				case HatchingStyle.OffsetInOut:
					userControl31.TransOffsetInOutPattern((HatchPatternOffsetInOut)aPattern);
					break;
				case HatchingStyle.Helix:
					userControl41.TransHelixPattern((HatchPatternHelix)aPattern);
					break;
			}
			
		}

		/// <summary>
		/// Loads the pattern's values into its panel, then sets m_nType to that kind and shows only
		/// that panel. The selection handler calls it after TransHatchPattern.
		/// </summary>
		public void RefreshUI(HatchPattern apatten)
		{
            switch (apatten.Style)
            {
                case HatchingStyle.Line:						
					Lorderia.Framework.Hatch.HatchPatternLine cPatternline = (Lorderia.Framework.Hatch.HatchPatternLine)apatten;
					userControl11.RefreshUI(cPatternline);
					m_nType = 1;
					ShowUC();
                    break;
                case HatchingStyle.OffsetFill:
					Lorderia.Framework.Hatch.HatchPatternOffset cPatternOffset = (Lorderia.Framework.Hatch.HatchPatternOffset)apatten;
					userControl21.RefreshUI(cPatternOffset);
					m_nType = 2;
					ShowUC();
                    break;
                case HatchingStyle.OffsetInOut:
					Lorderia.Framework.Hatch.HatchPatternOffsetInOut cPatternOffseIO = (Lorderia.Framework.Hatch.HatchPatternOffsetInOut)apatten;
					userControl31.RefreshUI(cPatternOffseIO);
					m_nType = 3;
					ShowUC();
                    break;
                case HatchingStyle.Helix:
					Lorderia.Framework.Hatch.HatchPatternHelix cPatternHelix = (Lorderia.Framework.Hatch.HatchPatternHelix)apatten;
					userControl41.RefreshUI(cPatternHelix);
					m_nType = 4;
					ShowUC();
                    break;
            }
		}

		private void refreshListView()
		{
			// Items follow PatternList order. For example, tags 0, 1 and 4 give three items and
			// leave index at 5. A pattern whose Style is none of the four gets no item and does
			// not move index.
			for (int i = 0; i < PatternList.Count; i++)
			{
				ListViewItem tmpItem;
				switch (PatternList[i].Style)
				{
					case HatchingStyle.Line:
						tmpItem = new ListViewItem();
						listViewEx1.BeginUpdate();
						tmpItem.Text = OblaTia.DialogResource._70;// "线填充";
						tmpItem.Tag = PatternList[i].TagID;
						// Each new item is marked selected as it is added.
						tmpItem.Selected = true;							
						listViewEx1.Items.Add(tmpItem);
						listViewEx1.EndUpdate();
						index = PatternList[i].TagID + 1;
						break;
					case HatchingStyle.OffsetFill:
						tmpItem = new ListViewItem();
						listViewEx1.BeginUpdate();
						tmpItem.Text = OblaTia.DialogResource._71;// "偏移填充";
						tmpItem.Tag = PatternList[i].TagID;
						tmpItem.Selected = true;							
						listViewEx1.Items.Add(tmpItem);
						listViewEx1.EndUpdate();
						index = PatternList[i].TagID + 1;
						break;
					case HatchingStyle.OffsetInOut:
						tmpItem = new ListViewItem();
						listViewEx1.BeginUpdate();
						tmpItem.Text = OblaTia.DialogResource._72;// "内外偏填充";
						tmpItem.Tag = PatternList[i].TagID;
						tmpItem.Selected = true;							
						listViewEx1.Items.Add(tmpItem);
						listViewEx1.EndUpdate();
						index = PatternList[i].TagID + 1;
						break;
					case HatchingStyle.Helix:
						tmpItem = new ListViewItem();
						listViewEx1.BeginUpdate();
						tmpItem.Text = OblaTia.DialogResource._73;// "螺旋填充";
						tmpItem.Tag = PatternList[i].TagID;
						tmpItem.Selected = true;							
						listViewEx1.Items.Add(tmpItem);
						listViewEx1.EndUpdate();
						index = PatternList[i].TagID + 1;
						break;
				}
			}
		}

    }
}
