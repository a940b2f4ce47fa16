namespace EvdeVio.Object.Dialog
{
    partial class VisionParamSetting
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisionParamSetting));
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.slider_Exposure = new DevComponents.DotNetBar.Controls.Slider();
            this.textBoxX_Gain = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_ThresholdMaxGray = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_ThresholdMinGray = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Exposure = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MinRelScore = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.slider_Gain = new DevComponents.DotNetBar.Controls.Slider();
            this.slider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.labelX_ThresholdMaxGray = new DevComponents.DotNetBar.LabelX();
            this.labelX_ThresholdMinGray = new DevComponents.DotNetBar.LabelX();
            this.labelX_Exposure = new DevComponents.DotNetBar.LabelX();
            this.labelX_Gain = new DevComponents.DotNetBar.LabelX();
            this.labelX_MinRelScore = new DevComponents.DotNetBar.LabelX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_VerticalDPI = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_HorizontalDPI = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_VerticalDPI = new DevComponents.DotNetBar.LabelX();
            this.labelX_HorizontalDPI = new DevComponents.DotNetBar.LabelX();
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_CenterDisdanceY = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_CenterDisdanceX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_CenterDisdanceY = new DevComponents.DotNetBar.LabelX();
            this.labelX_CenterDisdanceX = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupPanel4.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.slider_Exposure);
            this.groupPanel1.Controls.Add(this.textBoxX_Gain);
            this.groupPanel1.Controls.Add(this.textBoxX_ThresholdMaxGray);
            this.groupPanel1.Controls.Add(this.textBoxX_ThresholdMinGray);
            this.groupPanel1.Controls.Add(this.textBoxX_Exposure);
            this.groupPanel1.Controls.Add(this.textBoxX_MinRelScore);
            this.groupPanel1.Controls.Add(this.slider_Gain);
            this.groupPanel1.Controls.Add(this.slider1);
            this.groupPanel1.Controls.Add(this.labelX_ThresholdMaxGray);
            this.groupPanel1.Controls.Add(this.labelX_ThresholdMinGray);
            this.groupPanel1.Controls.Add(this.labelX_Exposure);
            this.groupPanel1.Controls.Add(this.labelX_Gain);
            this.groupPanel1.Controls.Add(this.labelX_MinRelScore);
            this.errorProvider1.SetError(this.groupPanel1, resources.GetString("groupPanel1.Error"));
            this.errorProvider1.SetIconAlignment(this.groupPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupPanel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupPanel1, ((int)(resources.GetObject("groupPanel1.IconPadding"))));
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
            // slider_Exposure
            // 
            resources.ApplyResources(this.slider_Exposure, "slider_Exposure");
            this.slider_Exposure.BackColor = System.Drawing.Color.Transparent;
            this.slider_Exposure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.slider_Exposure, resources.GetString("slider_Exposure.Error"));
            this.errorProvider1.SetIconAlignment(this.slider_Exposure, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("slider_Exposure.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.slider_Exposure, ((int)(resources.GetObject("slider_Exposure.IconPadding"))));
            this.slider_Exposure.LabelVisible = false;
            this.slider_Exposure.Maximum = 1000000;
            this.slider_Exposure.Minimum = 10;
            this.slider_Exposure.Name = "slider_Exposure";
            this.slider_Exposure.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slider_Exposure.Value = 600;
            this.slider_Exposure.ValueChanged += new System.EventHandler(this.slider_Exposure_ValueChanged);
            // 
            // textBoxX_Gain
            // 
            resources.ApplyResources(this.textBoxX_Gain, "textBoxX_Gain");
            this.textBoxX_Gain.Border.Class = "TextBoxBorder";
            this.textBoxX_Gain.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_Gain.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Gain.ButtonCustom.DisplayPosition")));
            this.textBoxX_Gain.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Gain.ButtonCustom.Image")));
            this.textBoxX_Gain.ButtonCustom.Text = resources.GetString("textBoxX_Gain.ButtonCustom.Text");
            this.textBoxX_Gain.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Gain.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Gain.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Gain.ButtonCustom2.Image")));
            this.textBoxX_Gain.ButtonCustom2.Text = resources.GetString("textBoxX_Gain.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_Gain, resources.GetString("textBoxX_Gain.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_Gain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_Gain.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_Gain, ((int)(resources.GetObject("textBoxX_Gain.IconPadding"))));
            this.textBoxX_Gain.Name = "textBoxX_Gain";
            this.textBoxX_Gain.TextChanged += new System.EventHandler(this.textBoxX_Gain_TextChanged);
            this.textBoxX_Gain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_Gain_KeyPress);
            // 
            // textBoxX_ThresholdMaxGray
            // 
            resources.ApplyResources(this.textBoxX_ThresholdMaxGray, "textBoxX_ThresholdMaxGray");
            this.textBoxX_ThresholdMaxGray.Border.Class = "TextBoxBorder";
            this.textBoxX_ThresholdMaxGray.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_ThresholdMaxGray.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_ThresholdMaxGray.ButtonCustom.DisplayPosition")));
            this.textBoxX_ThresholdMaxGray.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ThresholdMaxGray.ButtonCustom.Image")));
            this.textBoxX_ThresholdMaxGray.ButtonCustom.Text = resources.GetString("textBoxX_ThresholdMaxGray.ButtonCustom.Text");
            this.textBoxX_ThresholdMaxGray.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_ThresholdMaxGray.ButtonCustom2.DisplayPosition")));
            this.textBoxX_ThresholdMaxGray.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ThresholdMaxGray.ButtonCustom2.Image")));
            this.textBoxX_ThresholdMaxGray.ButtonCustom2.Text = resources.GetString("textBoxX_ThresholdMaxGray.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_ThresholdMaxGray, resources.GetString("textBoxX_ThresholdMaxGray.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_ThresholdMaxGray, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_ThresholdMaxGray.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_ThresholdMaxGray, ((int)(resources.GetObject("textBoxX_ThresholdMaxGray.IconPadding"))));
            this.textBoxX_ThresholdMaxGray.Name = "textBoxX_ThresholdMaxGray";
            this.textBoxX_ThresholdMaxGray.TextChanged += new System.EventHandler(this.textBoxX_ThresholdMaxGray_TextChanged);
            this.textBoxX_ThresholdMaxGray.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_ThresholdMaxGray_KeyPress);
            // 
            // textBoxX_ThresholdMinGray
            // 
            resources.ApplyResources(this.textBoxX_ThresholdMinGray, "textBoxX_ThresholdMinGray");
            this.textBoxX_ThresholdMinGray.Border.Class = "TextBoxBorder";
            this.textBoxX_ThresholdMinGray.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_ThresholdMinGray.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_ThresholdMinGray.ButtonCustom.DisplayPosition")));
            this.textBoxX_ThresholdMinGray.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ThresholdMinGray.ButtonCustom.Image")));
            this.textBoxX_ThresholdMinGray.ButtonCustom.Text = resources.GetString("textBoxX_ThresholdMinGray.ButtonCustom.Text");
            this.textBoxX_ThresholdMinGray.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_ThresholdMinGray.ButtonCustom2.DisplayPosition")));
            this.textBoxX_ThresholdMinGray.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ThresholdMinGray.ButtonCustom2.Image")));
            this.textBoxX_ThresholdMinGray.ButtonCustom2.Text = resources.GetString("textBoxX_ThresholdMinGray.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_ThresholdMinGray, resources.GetString("textBoxX_ThresholdMinGray.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_ThresholdMinGray, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_ThresholdMinGray.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_ThresholdMinGray, ((int)(resources.GetObject("textBoxX_ThresholdMinGray.IconPadding"))));
            this.textBoxX_ThresholdMinGray.Name = "textBoxX_ThresholdMinGray";
            this.textBoxX_ThresholdMinGray.TextChanged += new System.EventHandler(this.textBoxX_ThresholdMinGray_TextChanged);
            this.textBoxX_ThresholdMinGray.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_ThresholdMinGray_KeyPress);
            // 
            // textBoxX_Exposure
            // 
            resources.ApplyResources(this.textBoxX_Exposure, "textBoxX_Exposure");
            this.textBoxX_Exposure.Border.Class = "TextBoxBorder";
            this.textBoxX_Exposure.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_Exposure.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Exposure.ButtonCustom.DisplayPosition")));
            this.textBoxX_Exposure.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Exposure.ButtonCustom.Image")));
            this.textBoxX_Exposure.ButtonCustom.Text = resources.GetString("textBoxX_Exposure.ButtonCustom.Text");
            this.textBoxX_Exposure.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Exposure.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Exposure.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Exposure.ButtonCustom2.Image")));
            this.textBoxX_Exposure.ButtonCustom2.Text = resources.GetString("textBoxX_Exposure.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_Exposure, resources.GetString("textBoxX_Exposure.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_Exposure, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_Exposure.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_Exposure, ((int)(resources.GetObject("textBoxX_Exposure.IconPadding"))));
            this.textBoxX_Exposure.Name = "textBoxX_Exposure";
            this.textBoxX_Exposure.TextChanged += new System.EventHandler(this.textBoxX_Exposure_TextChanged);
            this.textBoxX_Exposure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_Exposure_KeyPress);
            // 
            // textBoxX_MinRelScore
            // 
            resources.ApplyResources(this.textBoxX_MinRelScore, "textBoxX_MinRelScore");
            this.textBoxX_MinRelScore.Border.Class = "TextBoxBorder";
            this.textBoxX_MinRelScore.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_MinRelScore.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_MinRelScore.ButtonCustom.DisplayPosition")));
            this.textBoxX_MinRelScore.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MinRelScore.ButtonCustom.Image")));
            this.textBoxX_MinRelScore.ButtonCustom.Text = resources.GetString("textBoxX_MinRelScore.ButtonCustom.Text");
            this.textBoxX_MinRelScore.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_MinRelScore.ButtonCustom2.DisplayPosition")));
            this.textBoxX_MinRelScore.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MinRelScore.ButtonCustom2.Image")));
            this.textBoxX_MinRelScore.ButtonCustom2.Text = resources.GetString("textBoxX_MinRelScore.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_MinRelScore, resources.GetString("textBoxX_MinRelScore.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_MinRelScore, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_MinRelScore.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_MinRelScore, ((int)(resources.GetObject("textBoxX_MinRelScore.IconPadding"))));
            this.textBoxX_MinRelScore.Name = "textBoxX_MinRelScore";
            this.textBoxX_MinRelScore.TextChanged += new System.EventHandler(this.textBoxX_MinRelScore_TextChanged);
            this.textBoxX_MinRelScore.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_MinRelScore_KeyPress);
            // 
            // slider_Gain
            // 
            resources.ApplyResources(this.slider_Gain, "slider_Gain");
            this.slider_Gain.BackColor = System.Drawing.Color.Transparent;
            this.slider_Gain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.slider_Gain, resources.GetString("slider_Gain.Error"));
            this.errorProvider1.SetIconAlignment(this.slider_Gain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("slider_Gain.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.slider_Gain, ((int)(resources.GetObject("slider_Gain.IconPadding"))));
            this.slider_Gain.LabelVisible = false;
            this.slider_Gain.Maximum = 1197;
            this.slider_Gain.Name = "slider_Gain";
            this.slider_Gain.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slider_Gain.Value = 600;
            this.slider_Gain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.slider2_MouseDown);
            this.slider_Gain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.slider2_MouseMove);
            this.slider_Gain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.slider2_MouseUp);
            // 
            // slider1
            // 
            resources.ApplyResources(this.slider1, "slider1");
            this.slider1.BackColor = System.Drawing.Color.Transparent;
            this.slider1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.slider1, resources.GetString("slider1.Error"));
            this.errorProvider1.SetIconAlignment(this.slider1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("slider1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.slider1, ((int)(resources.GetObject("slider1.IconPadding"))));
            this.slider1.LabelVisible = false;
            this.slider1.Maximum = 1000;
            this.slider1.Name = "slider1";
            this.slider1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slider1.Value = 500;
            this.slider1.ValueChanged += new System.EventHandler(this.slider1_ValueChanged);
            this.slider1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.slider1_MouseDown);
            this.slider1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.slider1_MouseMove);
            this.slider1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.slider1_MouseUp);
            // 
            // labelX_ThresholdMaxGray
            // 
            resources.ApplyResources(this.labelX_ThresholdMaxGray, "labelX_ThresholdMaxGray");
            this.labelX_ThresholdMaxGray.BackColor = System.Drawing.Color.Transparent;
            this.labelX_ThresholdMaxGray.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_ThresholdMaxGray, resources.GetString("labelX_ThresholdMaxGray.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_ThresholdMaxGray, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_ThresholdMaxGray.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_ThresholdMaxGray, ((int)(resources.GetObject("labelX_ThresholdMaxGray.IconPadding"))));
            this.labelX_ThresholdMaxGray.Name = "labelX_ThresholdMaxGray";
            // 
            // labelX_ThresholdMinGray
            // 
            resources.ApplyResources(this.labelX_ThresholdMinGray, "labelX_ThresholdMinGray");
            this.labelX_ThresholdMinGray.BackColor = System.Drawing.Color.Transparent;
            this.labelX_ThresholdMinGray.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_ThresholdMinGray, resources.GetString("labelX_ThresholdMinGray.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_ThresholdMinGray, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_ThresholdMinGray.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_ThresholdMinGray, ((int)(resources.GetObject("labelX_ThresholdMinGray.IconPadding"))));
            this.labelX_ThresholdMinGray.Name = "labelX_ThresholdMinGray";
            // 
            // labelX_Exposure
            // 
            resources.ApplyResources(this.labelX_Exposure, "labelX_Exposure");
            this.labelX_Exposure.BackColor = System.Drawing.Color.Transparent;
            this.labelX_Exposure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_Exposure, resources.GetString("labelX_Exposure.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_Exposure, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_Exposure.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_Exposure, ((int)(resources.GetObject("labelX_Exposure.IconPadding"))));
            this.labelX_Exposure.Name = "labelX_Exposure";
            // 
            // labelX_Gain
            // 
            resources.ApplyResources(this.labelX_Gain, "labelX_Gain");
            this.labelX_Gain.BackColor = System.Drawing.Color.Transparent;
            this.labelX_Gain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_Gain, resources.GetString("labelX_Gain.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_Gain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_Gain.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_Gain, ((int)(resources.GetObject("labelX_Gain.IconPadding"))));
            this.labelX_Gain.Name = "labelX_Gain";
            // 
            // labelX_MinRelScore
            // 
            resources.ApplyResources(this.labelX_MinRelScore, "labelX_MinRelScore");
            this.labelX_MinRelScore.BackColor = System.Drawing.Color.Transparent;
            this.labelX_MinRelScore.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_MinRelScore, resources.GetString("labelX_MinRelScore.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_MinRelScore, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_MinRelScore.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_MinRelScore, ((int)(resources.GetObject("labelX_MinRelScore.IconPadding"))));
            this.labelX_MinRelScore.Name = "labelX_MinRelScore";
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_OK, resources.GetString("buttonX_OK.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_OK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_OK.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_OK, ((int)(resources.GetObject("buttonX_OK.IconPadding"))));
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_Cancel, resources.GetString("buttonX_Cancel.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Cancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Cancel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Cancel, ((int)(resources.GetObject("buttonX_Cancel.IconPadding"))));
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // groupPanel4
            // 
            resources.ApplyResources(this.groupPanel4, "groupPanel4");
            this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel4.Controls.Add(this.textBoxX_VerticalDPI);
            this.groupPanel4.Controls.Add(this.textBoxX_HorizontalDPI);
            this.groupPanel4.Controls.Add(this.labelX_VerticalDPI);
            this.groupPanel4.Controls.Add(this.labelX_HorizontalDPI);
            this.errorProvider1.SetError(this.groupPanel4, resources.GetString("groupPanel4.Error"));
            this.errorProvider1.SetIconAlignment(this.groupPanel4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupPanel4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupPanel4, ((int)(resources.GetObject("groupPanel4.IconPadding"))));
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel4.Style.BackColorGradientAngle = 90;
            this.groupPanel4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderBottomWidth = 1;
            this.groupPanel4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderLeftWidth = 1;
            this.groupPanel4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderRightWidth = 1;
            this.groupPanel4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderTopWidth = 1;
            this.groupPanel4.Style.CornerDiameter = 4;
            this.groupPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel4.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxX_VerticalDPI
            // 
            resources.ApplyResources(this.textBoxX_VerticalDPI, "textBoxX_VerticalDPI");
            this.textBoxX_VerticalDPI.Border.Class = "TextBoxBorder";
            this.textBoxX_VerticalDPI.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_VerticalDPI.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_VerticalDPI.ButtonCustom.DisplayPosition")));
            this.textBoxX_VerticalDPI.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_VerticalDPI.ButtonCustom.Image")));
            this.textBoxX_VerticalDPI.ButtonCustom.Text = resources.GetString("textBoxX_VerticalDPI.ButtonCustom.Text");
            this.textBoxX_VerticalDPI.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_VerticalDPI.ButtonCustom2.DisplayPosition")));
            this.textBoxX_VerticalDPI.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_VerticalDPI.ButtonCustom2.Image")));
            this.textBoxX_VerticalDPI.ButtonCustom2.Text = resources.GetString("textBoxX_VerticalDPI.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_VerticalDPI, resources.GetString("textBoxX_VerticalDPI.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_VerticalDPI, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_VerticalDPI.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_VerticalDPI, ((int)(resources.GetObject("textBoxX_VerticalDPI.IconPadding"))));
            this.textBoxX_VerticalDPI.Name = "textBoxX_VerticalDPI";
            this.textBoxX_VerticalDPI.TextChanged += new System.EventHandler(this.textBoxX_VerticalDPI_TextChanged);
            this.textBoxX_VerticalDPI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_VerticalDPI_KeyPress);
            // 
            // textBoxX_HorizontalDPI
            // 
            resources.ApplyResources(this.textBoxX_HorizontalDPI, "textBoxX_HorizontalDPI");
            this.textBoxX_HorizontalDPI.Border.Class = "TextBoxBorder";
            this.textBoxX_HorizontalDPI.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_HorizontalDPI.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_HorizontalDPI.ButtonCustom.DisplayPosition")));
            this.textBoxX_HorizontalDPI.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_HorizontalDPI.ButtonCustom.Image")));
            this.textBoxX_HorizontalDPI.ButtonCustom.Text = resources.GetString("textBoxX_HorizontalDPI.ButtonCustom.Text");
            this.textBoxX_HorizontalDPI.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_HorizontalDPI.ButtonCustom2.DisplayPosition")));
            this.textBoxX_HorizontalDPI.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_HorizontalDPI.ButtonCustom2.Image")));
            this.textBoxX_HorizontalDPI.ButtonCustom2.Text = resources.GetString("textBoxX_HorizontalDPI.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_HorizontalDPI, resources.GetString("textBoxX_HorizontalDPI.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_HorizontalDPI, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_HorizontalDPI.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_HorizontalDPI, ((int)(resources.GetObject("textBoxX_HorizontalDPI.IconPadding"))));
            this.textBoxX_HorizontalDPI.Name = "textBoxX_HorizontalDPI";
            this.textBoxX_HorizontalDPI.TextChanged += new System.EventHandler(this.textBoxX_HorizontalDPI_TextChanged);
            this.textBoxX_HorizontalDPI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_HorizontalDPI_KeyPress);
            // 
            // labelX_VerticalDPI
            // 
            resources.ApplyResources(this.labelX_VerticalDPI, "labelX_VerticalDPI");
            this.labelX_VerticalDPI.BackColor = System.Drawing.Color.Transparent;
            this.labelX_VerticalDPI.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_VerticalDPI, resources.GetString("labelX_VerticalDPI.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_VerticalDPI, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_VerticalDPI.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_VerticalDPI, ((int)(resources.GetObject("labelX_VerticalDPI.IconPadding"))));
            this.labelX_VerticalDPI.Name = "labelX_VerticalDPI";
            // 
            // labelX_HorizontalDPI
            // 
            resources.ApplyResources(this.labelX_HorizontalDPI, "labelX_HorizontalDPI");
            this.labelX_HorizontalDPI.BackColor = System.Drawing.Color.Transparent;
            this.labelX_HorizontalDPI.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_HorizontalDPI, resources.GetString("labelX_HorizontalDPI.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_HorizontalDPI, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_HorizontalDPI.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_HorizontalDPI, ((int)(resources.GetObject("labelX_HorizontalDPI.IconPadding"))));
            this.labelX_HorizontalDPI.Name = "labelX_HorizontalDPI";
            // 
            // groupPanel5
            // 
            resources.ApplyResources(this.groupPanel5, "groupPanel5");
            this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel5.Controls.Add(this.textBoxX_CenterDisdanceY);
            this.groupPanel5.Controls.Add(this.textBoxX_CenterDisdanceX);
            this.groupPanel5.Controls.Add(this.labelX_CenterDisdanceY);
            this.groupPanel5.Controls.Add(this.labelX_CenterDisdanceX);
            this.errorProvider1.SetError(this.groupPanel5, resources.GetString("groupPanel5.Error"));
            this.errorProvider1.SetIconAlignment(this.groupPanel5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupPanel5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupPanel5, ((int)(resources.GetObject("groupPanel5.IconPadding"))));
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel5.Style.BackColorGradientAngle = 90;
            this.groupPanel5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderBottomWidth = 1;
            this.groupPanel5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderLeftWidth = 1;
            this.groupPanel5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderRightWidth = 1;
            this.groupPanel5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderTopWidth = 1;
            this.groupPanel5.Style.CornerDiameter = 4;
            this.groupPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel5.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxX_CenterDisdanceY
            // 
            resources.ApplyResources(this.textBoxX_CenterDisdanceY, "textBoxX_CenterDisdanceY");
            this.textBoxX_CenterDisdanceY.Border.Class = "TextBoxBorder";
            this.textBoxX_CenterDisdanceY.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_CenterDisdanceY.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_CenterDisdanceY.ButtonCustom.DisplayPosition")));
            this.textBoxX_CenterDisdanceY.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CenterDisdanceY.ButtonCustom.Image")));
            this.textBoxX_CenterDisdanceY.ButtonCustom.Text = resources.GetString("textBoxX_CenterDisdanceY.ButtonCustom.Text");
            this.textBoxX_CenterDisdanceY.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_CenterDisdanceY.ButtonCustom2.DisplayPosition")));
            this.textBoxX_CenterDisdanceY.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CenterDisdanceY.ButtonCustom2.Image")));
            this.textBoxX_CenterDisdanceY.ButtonCustom2.Text = resources.GetString("textBoxX_CenterDisdanceY.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_CenterDisdanceY, resources.GetString("textBoxX_CenterDisdanceY.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_CenterDisdanceY, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_CenterDisdanceY.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_CenterDisdanceY, ((int)(resources.GetObject("textBoxX_CenterDisdanceY.IconPadding"))));
            this.textBoxX_CenterDisdanceY.Name = "textBoxX_CenterDisdanceY";
            this.textBoxX_CenterDisdanceY.TextChanged += new System.EventHandler(this.textBoxX_CenterDisdanceY_TextChanged);
            // 
            // textBoxX_CenterDisdanceX
            // 
            resources.ApplyResources(this.textBoxX_CenterDisdanceX, "textBoxX_CenterDisdanceX");
            this.textBoxX_CenterDisdanceX.Border.Class = "TextBoxBorder";
            this.textBoxX_CenterDisdanceX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_CenterDisdanceX.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_CenterDisdanceX.ButtonCustom.DisplayPosition")));
            this.textBoxX_CenterDisdanceX.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CenterDisdanceX.ButtonCustom.Image")));
            this.textBoxX_CenterDisdanceX.ButtonCustom.Text = resources.GetString("textBoxX_CenterDisdanceX.ButtonCustom.Text");
            this.textBoxX_CenterDisdanceX.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_CenterDisdanceX.ButtonCustom2.DisplayPosition")));
            this.textBoxX_CenterDisdanceX.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CenterDisdanceX.ButtonCustom2.Image")));
            this.textBoxX_CenterDisdanceX.ButtonCustom2.Text = resources.GetString("textBoxX_CenterDisdanceX.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_CenterDisdanceX, resources.GetString("textBoxX_CenterDisdanceX.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_CenterDisdanceX, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_CenterDisdanceX.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_CenterDisdanceX, ((int)(resources.GetObject("textBoxX_CenterDisdanceX.IconPadding"))));
            this.textBoxX_CenterDisdanceX.Name = "textBoxX_CenterDisdanceX";
            this.textBoxX_CenterDisdanceX.TextChanged += new System.EventHandler(this.textBoxX_CenterDisdanceX_TextChanged);
            // 
            // labelX_CenterDisdanceY
            // 
            resources.ApplyResources(this.labelX_CenterDisdanceY, "labelX_CenterDisdanceY");
            this.labelX_CenterDisdanceY.BackColor = System.Drawing.Color.Transparent;
            this.labelX_CenterDisdanceY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_CenterDisdanceY, resources.GetString("labelX_CenterDisdanceY.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_CenterDisdanceY, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_CenterDisdanceY.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_CenterDisdanceY, ((int)(resources.GetObject("labelX_CenterDisdanceY.IconPadding"))));
            this.labelX_CenterDisdanceY.Name = "labelX_CenterDisdanceY";
            // 
            // labelX_CenterDisdanceX
            // 
            resources.ApplyResources(this.labelX_CenterDisdanceX, "labelX_CenterDisdanceX");
            this.labelX_CenterDisdanceX.BackColor = System.Drawing.Color.Transparent;
            this.labelX_CenterDisdanceX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_CenterDisdanceX, resources.GetString("labelX_CenterDisdanceX.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_CenterDisdanceX, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_CenterDisdanceX.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_CenterDisdanceX, ((int)(resources.GetObject("labelX_CenterDisdanceX.IconPadding"))));
            this.labelX_CenterDisdanceX.Name = "labelX_CenterDisdanceX";
            // 
            // VisionParamSetting
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupPanel5);
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.groupPanel4);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VisionParamSetting";
            this.Load += new System.EventHandler(this.VisionParamSetting_Load);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupPanel4.ResumeLayout(false);
            this.groupPanel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX_ThresholdMaxGray;
        private DevComponents.DotNetBar.LabelX labelX_ThresholdMinGray;
        private DevComponents.DotNetBar.LabelX labelX_Exposure;
        private DevComponents.DotNetBar.LabelX labelX_Gain;
        private DevComponents.DotNetBar.LabelX labelX_MinRelScore;
        private DevComponents.DotNetBar.Controls.Slider slider_Gain;
        private DevComponents.DotNetBar.Controls.Slider slider1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Gain;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_ThresholdMaxGray;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_ThresholdMinGray;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Exposure;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MinRelScore;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.LabelX labelX_HorizontalDPI;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_HorizontalDPI;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_VerticalDPI;
        private DevComponents.DotNetBar.LabelX labelX_VerticalDPI;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_CenterDisdanceY;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_CenterDisdanceX;
        private DevComponents.DotNetBar.LabelX labelX_CenterDisdanceY;
        private DevComponents.DotNetBar.LabelX labelX_CenterDisdanceX;
        private DevComponents.DotNetBar.Controls.Slider slider_Exposure;
    }
}
