/*
 * Shows a laser's mark parameters in an embedded parameter control so they can be edited, along
 * with a display color and a description, and stores them as a named profile. The constructor that
 * takes a Laser fills profilelibrary and pushes it to the controls through Refresh_Display. Save
 * checks the control for errors and asks for a name in SaveProfileForm. It then pulls the edited
 * laser back from the control and passes the whole profile to ProfileLibrary.Add_Profile. The load
 * handler wires mouse events so the form can be dragged by its client area.
 */
using System;
using System.IO;
using System.Drawing;
namespace JalraNex
{
    public class SaveMaterialLibraryForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Profile being built: its laser and color are set in the constructor and the color
        /// dialog, and its name, description and laser are overwritten on Save.
        /// </summary>
        private GlobalManager.ProfileLibrary profilelibrary = new GlobalManager.ProfileLibrary();
        private GlobalManager.DefaultMarkParemeterStruct m_m_DefaultMarkParemeterStruct;
        private int m_nXMLFileCount;
        private string[] m_XMLfileNameArray;

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_ShowDescription;
        private DevComponents.DotNetBar.LabelX labelX19;
        private OblaTia.user_control.MarkParameterControl markParameterControl1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.ButtonX buttonSelectColor;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.ButtonX buttonSave;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_LaserType;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_showColor;
        private System.ComponentModel.IContainer components = null;

        public SaveMaterialLibraryForm()
        {
            InitializeComponent();
        }

        public SaveMaterialLibraryForm(GlobalManager.Laser laser)
        {
            InitializeComponent();
            // Builds a new Laser object from the passed laser's parameters and copies its name, so
            // the profile holds its own Laser instance rather than the caller's.
            this.profilelibrary.m_laser = new GlobalManager.Laser(laser.m_laserParameter,laser.m_markParameter);
            this.profilelibrary.m_laser.laserName = laser.laserName;
            // Black matches the designer's initial color swatch, so display and data agree before
            // any color is picked.
            this.profilelibrary.m_color = Color.Black;
            Refresh_Display();
            this.CenterToScreen();//显示处于屏幕中央
        }

        private void Refresh_Display()
        {
            this.markParameterControl1.Refresh_Display_Control(this.profilelibrary.m_laser);
            this.markParameterControl1.setLaserPropertyTextBoxEnabled();
            this.textBoxX_LaserType.Text = this.profilelibrary.m_laser.laserName;
            this.textBoxX_showColor.BackColor = this.profilelibrary.m_color;
        }
        /// <summary>
        /// 窗体拖动功能
        /// </summary>
        #region

        bool isInMove;
        /// <summary>
        /// Last cursor position in screen coordinates; each move shifts the form by the difference
        /// from it.
        /// </summary>
        Point oldPoint;

        private void InitializeEasyMove()
        {
            this.isInMove = false;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EasyMove_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EasyMove_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EasyMove_MouseMove);
        }

        private void EasyMove_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!isInMove) { return; }

            Point newPoint = this.PointToScreen(e.Location);//相对于屏幕的坐标
            if (newPoint.X == oldPoint.X && newPoint.Y == oldPoint.Y) { return; }//避免触发同坐标系的，就退出。
            // Example: form at (100,100), oldPoint (300,200), cursor now at (310,195) gives a new
            // location of (110,95).
            this.Location = new Point(this.Location.X + newPoint.X - this.oldPoint.X, this.Location.Y + newPoint.Y - this.oldPoint.Y);
            this.oldPoint = newPoint;
        }

        private void EasyMove_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.isInMove = false;
        }

        private void EasyMove_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.isInMove = true;
            // Screen coordinates are used because e.Location is relative to the client area, which
            // moves with the form, so client coordinates would hardly change while dragging.
            this.oldPoint = this.PointToScreen(e.Location);
        }
        #endregion
        private void SaveMaterialLibraryForm_Load(object sender, EventArgs e)
        {
            this.InitializeEasyMove();//窗体非边框拖动设置
        }

        private void SearchFile(string filepath)
        {
            // An empty path leaves the count and name array from any earlier call untouched.
            if (filepath != string.Empty)
            {
                string[] fileArray = Directory.GetFiles(filepath, "*.xml", SearchOption.AllDirectories);
                m_nXMLFileCount = fileArray.Length;
                m_XMLfileNameArray = new string[m_nXMLFileCount];
                for (int i = 0; i < m_nXMLFileCount; i++)
                {
                    string filenameTemp = fileArray[i];
                    //剥离出来文件名
                    String[] filenameSplit, filenameStrTemp1;
                    // Keeps the text after the last backslash, then the text before its first dot,
                    // so "C:\lib\steel.v2.xml" yields "steel".
                    filenameSplit = filenameTemp.Split(new Char[] { '\\' });
                    string filenameStrTemp = filenameSplit[filenameSplit.Length - 1];
                    filenameStrTemp1 = filenameStrTemp.Split(new Char[] { '.' });
                    m_XMLfileNameArray[i] = filenameStrTemp1[0];
                }
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveProfileForm saveprofileForm = new SaveProfileForm();

            // The name dialog appears only when the control reports no error; otherwise a resource
            // message is shown and nothing is stored.
            if (this.markParameterControl1.Error_Sta() == false)
            {
                if (saveprofileForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.profilelibrary.m_Name = saveprofileForm.fileName;
                this.profilelibrary.m_description = this.textBoxX_ShowDescription.Text;
                // Reads the laser back from the control so that edits made there are what gets
                // stored, replacing the instance built in the constructor.
                this.profilelibrary.m_laser = this.markParameterControl1.Get_laser();

                GlobalManager.ProfileLibrary.Add_Profile(this.profilelibrary);// 存参数xml文件
                this.Close();
            }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(EvdeVioResource._66);
            }
        }

        /// <summary>
        /// Updates only the embedded control and leaves profilelibrary unchanged, but Save reads
        /// the control, so the laser shown here is the one stored.
        /// </summary>
        public void Refresh_Display_Control(GlobalManager.Laser laser)
        {
            this.markParameterControl1.Refresh_Display_Control(laser);
        }

        private void buttonSelectColor_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ColorDialog samApp = new System.Windows.Forms.ColorDialog();
            if (samApp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                profilelibrary.m_color = samApp.Color;
                textBoxX_showColor.BackColor = samApp.Color;
            }
            // Disposed whether or not a color was chosen.
            samApp.Dispose();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The laser type and color boxes are read-only, so the color changes only through the
        /// color button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveMaterialLibraryForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonSave = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_ShowDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.markParameterControl1 = new OblaTia.user_control.MarkParameterControl();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.textBoxX_showColor = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_LaserType = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonSelectColor = new DevComponents.DotNetBar.ButtonX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonSave);
            this.panelEx1.Controls.Add(this.buttonCancel);
            this.panelEx1.Controls.Add(this.textBoxX_ShowDescription);
            this.panelEx1.Controls.Add(this.labelX19);
            this.panelEx1.Controls.Add(this.markParameterControl1);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxX_ShowDescription
            // 
            resources.ApplyResources(this.textBoxX_ShowDescription, "textBoxX_ShowDescription");
            this.textBoxX_ShowDescription.Border.Class = "TextBoxBorder";
            this.textBoxX_ShowDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_ShowDescription.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_ShowDescription.ButtonCustom.DisplayPosition")));
            this.textBoxX_ShowDescription.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ShowDescription.ButtonCustom.Image")));
            this.textBoxX_ShowDescription.ButtonCustom.Text = resources.GetString("textBoxX_ShowDescription.ButtonCustom.Text");
            this.textBoxX_ShowDescription.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_ShowDescription.ButtonCustom2.DisplayPosition")));
            this.textBoxX_ShowDescription.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ShowDescription.ButtonCustom2.Image")));
            this.textBoxX_ShowDescription.ButtonCustom2.Text = resources.GetString("textBoxX_ShowDescription.ButtonCustom2.Text");
            this.textBoxX_ShowDescription.Name = "textBoxX_ShowDescription";
            // 
            // labelX19
            // 
            resources.ApplyResources(this.labelX19, "labelX19");
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Name = "labelX19";
            // 
            // markParameterControl1
            // 
            resources.ApplyResources(this.markParameterControl1, "markParameterControl1");
            this.markParameterControl1.Name = "markParameterControl1";
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.textBoxX_showColor);
            this.panelEx2.Controls.Add(this.textBoxX_LaserType);
            this.panelEx2.Controls.Add(this.buttonSelectColor);
            this.panelEx2.Controls.Add(this.labelX18);
            this.panelEx2.Controls.Add(this.labelX3);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // textBoxX_showColor
            // 
            resources.ApplyResources(this.textBoxX_showColor, "textBoxX_showColor");
            this.textBoxX_showColor.BackColor = System.Drawing.Color.Black;
            this.textBoxX_showColor.Border.Class = "ListViewBorder";
            this.textBoxX_showColor.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_showColor.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_showColor.ButtonCustom.DisplayPosition")));
            this.textBoxX_showColor.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_showColor.ButtonCustom.Image")));
            this.textBoxX_showColor.ButtonCustom.Text = resources.GetString("textBoxX_showColor.ButtonCustom.Text");
            this.textBoxX_showColor.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_showColor.ButtonCustom2.DisplayPosition")));
            this.textBoxX_showColor.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_showColor.ButtonCustom2.Image")));
            this.textBoxX_showColor.ButtonCustom2.Text = resources.GetString("textBoxX_showColor.ButtonCustom2.Text");
            this.textBoxX_showColor.Name = "textBoxX_showColor";
            this.textBoxX_showColor.ReadOnly = true;
            // 
            // textBoxX_LaserType
            // 
            resources.ApplyResources(this.textBoxX_LaserType, "textBoxX_LaserType");
            this.textBoxX_LaserType.Border.Class = "TextBoxBorder";
            this.textBoxX_LaserType.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_LaserType.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_LaserType.ButtonCustom.DisplayPosition")));
            this.textBoxX_LaserType.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_LaserType.ButtonCustom.Image")));
            this.textBoxX_LaserType.ButtonCustom.Text = resources.GetString("textBoxX_LaserType.ButtonCustom.Text");
            this.textBoxX_LaserType.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_LaserType.ButtonCustom2.DisplayPosition")));
            this.textBoxX_LaserType.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_LaserType.ButtonCustom2.Image")));
            this.textBoxX_LaserType.ButtonCustom2.Text = resources.GetString("textBoxX_LaserType.ButtonCustom2.Text");
            this.textBoxX_LaserType.Name = "textBoxX_LaserType";
            this.textBoxX_LaserType.ReadOnly = true;
            // 
            // buttonSelectColor
            // 
            resources.ApplyResources(this.buttonSelectColor, "buttonSelectColor");
            this.buttonSelectColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSelectColor.Name = "buttonSelectColor";
            this.buttonSelectColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSelectColor.Click += new System.EventHandler(this.buttonSelectColor_Click);
            // 
            // labelX18
            // 
            resources.ApplyResources(this.labelX18, "labelX18");
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Name = "labelX18";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // SaveMaterialLibraryForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveMaterialLibraryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
