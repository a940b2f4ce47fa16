namespace HM_PropertyGridView.HM_PropertyGrid
{
    partial class FromJumpNumber
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FromJumpNumber));
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBox_data = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_jumpNum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_normal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBox_Normal = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.button_OK = new DevComponents.DotNetBar.ButtonX();
            this.button_cancel = new DevComponents.DotNetBar.ButtonX();
            this.userControlJumpNumber1 = new OblaTia.user_control.UserControlJumpNumber();
            this.userControlData1 = new OblaTia.user_control.UserControlData();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.checkBox_data);
            this.groupPanel1.Controls.Add(this.checkBox_jumpNum);
            this.groupPanel1.Controls.Add(this.checkBox_normal);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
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
            // checkBox_data
            // 
            this.checkBox_data.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_data.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.checkBox_data, "checkBox_data");
            this.checkBox_data.Name = "checkBox_data";
            this.checkBox_data.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_data.CheckedChanged += new System.EventHandler(this.checkBox_data_CheckedChanged);
            // 
            // checkBox_jumpNum
            // 
            this.checkBox_jumpNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_jumpNum.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.checkBox_jumpNum, "checkBox_jumpNum");
            this.checkBox_jumpNum.Name = "checkBox_jumpNum";
            this.checkBox_jumpNum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_jumpNum.CheckedChanged += new System.EventHandler(this.checkBox_jumpNum_CheckedChanged);
            // 
            // checkBox_normal
            // 
            this.checkBox_normal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_normal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.checkBox_normal, "checkBox_normal");
            this.checkBox_normal.Name = "checkBox_normal";
            this.checkBox_normal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_normal.CheckedChanged += new System.EventHandler(this.checkBox_normal_CheckedChanged);
            // 
            // textBox_Normal
            // 
            this.textBox_Normal.Border.Class = "TextBoxBorder";
            this.textBox_Normal.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBox_Normal, "textBox_Normal");
            this.textBox_Normal.Name = "textBox_Normal";
            // 
            // button_OK
            // 
            this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // userControlJumpNumber1
            // 
            this.userControlJumpNumber1.JumpNumParameter = ((EvdeVio.Object.Dialog.stJumpNumParameter)(resources.GetObject("userControlJumpNumber1.JumpNumParameter")));
            resources.ApplyResources(this.userControlJumpNumber1, "userControlJumpNumber1");
            this.userControlJumpNumber1.Name = "userControlJumpNumber1";
            // 
            // userControlData1
            // 
            this.userControlData1.DataAndTime = ((EvdeVio.Object.Dialog.stDataAndTime)(resources.GetObject("userControlData1.DataAndTime")));
            resources.ApplyResources(this.userControlData1, "userControlData1");
            this.userControlData1.Name = "userControlData1";
            // 
            // FromJumpNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlData1);
            this.Controls.Add(this.userControlJumpNumber1);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_Normal);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FromJumpNumber";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_data;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_jumpNum;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_normal;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Normal;
        private DevComponents.DotNetBar.ButtonX button_OK;
        private DevComponents.DotNetBar.ButtonX button_cancel;
        private OblaTia.user_control.UserControlJumpNumber userControlJumpNumber1;
        private OblaTia.user_control.UserControlData userControlData1;
    }
}
