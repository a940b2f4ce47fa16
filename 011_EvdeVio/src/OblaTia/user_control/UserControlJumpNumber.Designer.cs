namespace OblaTia.user_control
{
    partial class UserControlJumpNumber
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlJumpNumber));
            this.checkBoxX_appendTimes = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBoxX_appendPrifix = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Distance = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Surfix = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_EndPoint = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_AppendPrifix = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_JumpNumTotalLength = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_Distance = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_StepLength = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_Surfix = new DevComponents.DotNetBar.LabelX();
            this.labelX_JumpNumTotalLength = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_Prifix = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_StepLength = new DevComponents.DotNetBar.LabelX();
            this.labelX_EndPoint = new DevComponents.DotNetBar.LabelX();
            this.labelX_Prifix = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_StartPoint = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_StartPoint = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_CurrentTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_CunntetMarkTime = new DevComponents.DotNetBar.LabelX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.checkBoxX_Reset = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxX_appendTimes
            // 
            resources.ApplyResources(this.checkBoxX_appendTimes, "checkBoxX_appendTimes");
            this.checkBoxX_appendTimes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX_appendTimes, resources.GetString("checkBoxX_appendTimes.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX_appendTimes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX_appendTimes.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX_appendTimes, ((int)(resources.GetObject("checkBoxX_appendTimes.IconPadding"))));
            this.checkBoxX_appendTimes.Name = "checkBoxX_appendTimes";
            this.checkBoxX_appendTimes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_appendTimes.CheckedChanged += new System.EventHandler(this.checkBoxX_appendTimes_CheckedChanged);
            // 
            // textBoxX_appendPrifix
            // 
            resources.ApplyResources(this.textBoxX_appendPrifix, "textBoxX_appendPrifix");
            this.textBoxX_appendPrifix.Border.Class = "TextBoxBorder";
            this.textBoxX_appendPrifix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_appendPrifix.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_appendPrifix.ButtonCustom.DisplayPosition")));
            this.textBoxX_appendPrifix.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_appendPrifix.ButtonCustom.Image")));
            this.textBoxX_appendPrifix.ButtonCustom.Text = resources.GetString("textBoxX_appendPrifix.ButtonCustom.Text");
            this.textBoxX_appendPrifix.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_appendPrifix.ButtonCustom2.DisplayPosition")));
            this.textBoxX_appendPrifix.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_appendPrifix.ButtonCustom2.Image")));
            this.textBoxX_appendPrifix.ButtonCustom2.Text = resources.GetString("textBoxX_appendPrifix.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_appendPrifix, resources.GetString("textBoxX_appendPrifix.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_appendPrifix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_appendPrifix.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_appendPrifix, ((int)(resources.GetObject("textBoxX_appendPrifix.IconPadding"))));
            this.textBoxX_appendPrifix.Name = "textBoxX_appendPrifix";
            this.textBoxX_appendPrifix.TextChanged += new System.EventHandler(this.textBoxX_appendPrifix_TextChanged);
            // 
            // textBoxX_Distance
            // 
            resources.ApplyResources(this.textBoxX_Distance, "textBoxX_Distance");
            this.textBoxX_Distance.Border.Class = "TextBoxBorder";
            this.textBoxX_Distance.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_Distance.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Distance.ButtonCustom.DisplayPosition")));
            this.textBoxX_Distance.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Distance.ButtonCustom.Image")));
            this.textBoxX_Distance.ButtonCustom.Text = resources.GetString("textBoxX_Distance.ButtonCustom.Text");
            this.textBoxX_Distance.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Distance.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Distance.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Distance.ButtonCustom2.Image")));
            this.textBoxX_Distance.ButtonCustom2.Text = resources.GetString("textBoxX_Distance.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_Distance, resources.GetString("textBoxX_Distance.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_Distance, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_Distance.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_Distance, ((int)(resources.GetObject("textBoxX_Distance.IconPadding"))));
            this.textBoxX_Distance.Name = "textBoxX_Distance";
            this.textBoxX_Distance.TextChanged += new System.EventHandler(this.textBoxX_Distance_TextChanged);
            this.textBoxX_Distance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_Distance_KeyPress);
            // 
            // textBoxX_Surfix
            // 
            resources.ApplyResources(this.textBoxX_Surfix, "textBoxX_Surfix");
            this.textBoxX_Surfix.Border.Class = "TextBoxBorder";
            this.textBoxX_Surfix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_Surfix.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Surfix.ButtonCustom.DisplayPosition")));
            this.textBoxX_Surfix.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Surfix.ButtonCustom.Image")));
            this.textBoxX_Surfix.ButtonCustom.Text = resources.GetString("textBoxX_Surfix.ButtonCustom.Text");
            this.textBoxX_Surfix.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Surfix.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Surfix.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Surfix.ButtonCustom2.Image")));
            this.textBoxX_Surfix.ButtonCustom2.Text = resources.GetString("textBoxX_Surfix.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_Surfix, resources.GetString("textBoxX_Surfix.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_Surfix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_Surfix.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_Surfix, ((int)(resources.GetObject("textBoxX_Surfix.IconPadding"))));
            this.textBoxX_Surfix.Name = "textBoxX_Surfix";
            this.textBoxX_Surfix.TextChanged += new System.EventHandler(this.textBoxX_Surfix_TextChanged);
            // 
            // textBoxX_EndPoint
            // 
            resources.ApplyResources(this.textBoxX_EndPoint, "textBoxX_EndPoint");
            this.textBoxX_EndPoint.Border.Class = "TextBoxBorder";
            this.textBoxX_EndPoint.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_EndPoint.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_EndPoint.ButtonCustom.DisplayPosition")));
            this.textBoxX_EndPoint.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_EndPoint.ButtonCustom.Image")));
            this.textBoxX_EndPoint.ButtonCustom.Text = resources.GetString("textBoxX_EndPoint.ButtonCustom.Text");
            this.textBoxX_EndPoint.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_EndPoint.ButtonCustom2.DisplayPosition")));
            this.textBoxX_EndPoint.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_EndPoint.ButtonCustom2.Image")));
            this.textBoxX_EndPoint.ButtonCustom2.Text = resources.GetString("textBoxX_EndPoint.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_EndPoint, resources.GetString("textBoxX_EndPoint.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_EndPoint, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_EndPoint.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_EndPoint, ((int)(resources.GetObject("textBoxX_EndPoint.IconPadding"))));
            this.textBoxX_EndPoint.Name = "textBoxX_EndPoint";
            this.textBoxX_EndPoint.TextChanged += new System.EventHandler(this.textBoxX_EndPoint_TextChanged);
            this.textBoxX_EndPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_EndPoint_KeyPress);
            // 
            // labelX_AppendPrifix
            // 
            resources.ApplyResources(this.labelX_AppendPrifix, "labelX_AppendPrifix");
            this.labelX_AppendPrifix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_AppendPrifix, resources.GetString("labelX_AppendPrifix.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_AppendPrifix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_AppendPrifix.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_AppendPrifix, ((int)(resources.GetObject("labelX_AppendPrifix.IconPadding"))));
            this.labelX_AppendPrifix.Name = "labelX_AppendPrifix";
            // 
            // textBoxX_JumpNumTotalLength
            // 
            resources.ApplyResources(this.textBoxX_JumpNumTotalLength, "textBoxX_JumpNumTotalLength");
            this.textBoxX_JumpNumTotalLength.Border.Class = "TextBoxBorder";
            this.textBoxX_JumpNumTotalLength.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_JumpNumTotalLength.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_JumpNumTotalLength.ButtonCustom.DisplayPosition")));
            this.textBoxX_JumpNumTotalLength.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_JumpNumTotalLength.ButtonCustom.Image")));
            this.textBoxX_JumpNumTotalLength.ButtonCustom.Text = resources.GetString("textBoxX_JumpNumTotalLength.ButtonCustom.Text");
            this.textBoxX_JumpNumTotalLength.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_JumpNumTotalLength.ButtonCustom2.DisplayPosition")));
            this.textBoxX_JumpNumTotalLength.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_JumpNumTotalLength.ButtonCustom2.Image")));
            this.textBoxX_JumpNumTotalLength.ButtonCustom2.Text = resources.GetString("textBoxX_JumpNumTotalLength.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_JumpNumTotalLength, resources.GetString("textBoxX_JumpNumTotalLength.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_JumpNumTotalLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_JumpNumTotalLength.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_JumpNumTotalLength, ((int)(resources.GetObject("textBoxX_JumpNumTotalLength.IconPadding"))));
            this.textBoxX_JumpNumTotalLength.Name = "textBoxX_JumpNumTotalLength";
            this.textBoxX_JumpNumTotalLength.TextChanged += new System.EventHandler(this.textBoxX_JumpNumTotalLength_TextChanged);
            this.textBoxX_JumpNumTotalLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_JumpNumTotalLength_KeyPress);
            // 
            // labelX_Distance
            // 
            resources.ApplyResources(this.labelX_Distance, "labelX_Distance");
            this.labelX_Distance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_Distance, resources.GetString("labelX_Distance.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_Distance, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_Distance.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_Distance, ((int)(resources.GetObject("labelX_Distance.IconPadding"))));
            this.labelX_Distance.Name = "labelX_Distance";
            // 
            // textBoxX_StepLength
            // 
            resources.ApplyResources(this.textBoxX_StepLength, "textBoxX_StepLength");
            this.textBoxX_StepLength.Border.Class = "TextBoxBorder";
            this.textBoxX_StepLength.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_StepLength.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_StepLength.ButtonCustom.DisplayPosition")));
            this.textBoxX_StepLength.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_StepLength.ButtonCustom.Image")));
            this.textBoxX_StepLength.ButtonCustom.Text = resources.GetString("textBoxX_StepLength.ButtonCustom.Text");
            this.textBoxX_StepLength.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_StepLength.ButtonCustom2.DisplayPosition")));
            this.textBoxX_StepLength.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_StepLength.ButtonCustom2.Image")));
            this.textBoxX_StepLength.ButtonCustom2.Text = resources.GetString("textBoxX_StepLength.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_StepLength, resources.GetString("textBoxX_StepLength.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_StepLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_StepLength.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_StepLength, ((int)(resources.GetObject("textBoxX_StepLength.IconPadding"))));
            this.textBoxX_StepLength.Name = "textBoxX_StepLength";
            this.textBoxX_StepLength.TextChanged += new System.EventHandler(this.textBoxX_StepLength_TextChanged);
            this.textBoxX_StepLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_StepLength_KeyPress);
            // 
            // labelX_Surfix
            // 
            resources.ApplyResources(this.labelX_Surfix, "labelX_Surfix");
            this.labelX_Surfix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_Surfix, resources.GetString("labelX_Surfix.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_Surfix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_Surfix.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_Surfix, ((int)(resources.GetObject("labelX_Surfix.IconPadding"))));
            this.labelX_Surfix.Name = "labelX_Surfix";
            // 
            // labelX_JumpNumTotalLength
            // 
            resources.ApplyResources(this.labelX_JumpNumTotalLength, "labelX_JumpNumTotalLength");
            this.labelX_JumpNumTotalLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_JumpNumTotalLength, resources.GetString("labelX_JumpNumTotalLength.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_JumpNumTotalLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_JumpNumTotalLength.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_JumpNumTotalLength, ((int)(resources.GetObject("labelX_JumpNumTotalLength.IconPadding"))));
            this.labelX_JumpNumTotalLength.Name = "labelX_JumpNumTotalLength";
            // 
            // textBoxX_Prifix
            // 
            resources.ApplyResources(this.textBoxX_Prifix, "textBoxX_Prifix");
            this.textBoxX_Prifix.Border.Class = "TextBoxBorder";
            this.textBoxX_Prifix.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_Prifix.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Prifix.ButtonCustom.DisplayPosition")));
            this.textBoxX_Prifix.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Prifix.ButtonCustom.Image")));
            this.textBoxX_Prifix.ButtonCustom.Text = resources.GetString("textBoxX_Prifix.ButtonCustom.Text");
            this.textBoxX_Prifix.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Prifix.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Prifix.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Prifix.ButtonCustom2.Image")));
            this.textBoxX_Prifix.ButtonCustom2.Text = resources.GetString("textBoxX_Prifix.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_Prifix, resources.GetString("textBoxX_Prifix.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_Prifix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_Prifix.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_Prifix, ((int)(resources.GetObject("textBoxX_Prifix.IconPadding"))));
            this.textBoxX_Prifix.Name = "textBoxX_Prifix";
            this.textBoxX_Prifix.TextChanged += new System.EventHandler(this.textBoxX_Prifix_TextChanged);
            // 
            // labelX_StepLength
            // 
            resources.ApplyResources(this.labelX_StepLength, "labelX_StepLength");
            this.labelX_StepLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_StepLength, resources.GetString("labelX_StepLength.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_StepLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_StepLength.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_StepLength, ((int)(resources.GetObject("labelX_StepLength.IconPadding"))));
            this.labelX_StepLength.Name = "labelX_StepLength";
            // 
            // labelX_EndPoint
            // 
            resources.ApplyResources(this.labelX_EndPoint, "labelX_EndPoint");
            this.labelX_EndPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_EndPoint, resources.GetString("labelX_EndPoint.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_EndPoint, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_EndPoint.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_EndPoint, ((int)(resources.GetObject("labelX_EndPoint.IconPadding"))));
            this.labelX_EndPoint.Name = "labelX_EndPoint";
            // 
            // labelX_Prifix
            // 
            resources.ApplyResources(this.labelX_Prifix, "labelX_Prifix");
            this.labelX_Prifix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_Prifix, resources.GetString("labelX_Prifix.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_Prifix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_Prifix.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_Prifix, ((int)(resources.GetObject("labelX_Prifix.IconPadding"))));
            this.labelX_Prifix.Name = "labelX_Prifix";
            // 
            // textBoxX_StartPoint
            // 
            resources.ApplyResources(this.textBoxX_StartPoint, "textBoxX_StartPoint");
            this.textBoxX_StartPoint.Border.Class = "TextBoxBorder";
            this.textBoxX_StartPoint.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_StartPoint.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_StartPoint.ButtonCustom.DisplayPosition")));
            this.textBoxX_StartPoint.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_StartPoint.ButtonCustom.Image")));
            this.textBoxX_StartPoint.ButtonCustom.Text = resources.GetString("textBoxX_StartPoint.ButtonCustom.Text");
            this.textBoxX_StartPoint.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_StartPoint.ButtonCustom2.DisplayPosition")));
            this.textBoxX_StartPoint.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_StartPoint.ButtonCustom2.Image")));
            this.textBoxX_StartPoint.ButtonCustom2.Text = resources.GetString("textBoxX_StartPoint.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_StartPoint, resources.GetString("textBoxX_StartPoint.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_StartPoint, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_StartPoint.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_StartPoint, ((int)(resources.GetObject("textBoxX_StartPoint.IconPadding"))));
            this.textBoxX_StartPoint.Name = "textBoxX_StartPoint";
            this.textBoxX_StartPoint.TextChanged += new System.EventHandler(this.textBoxX_StartPoint_TextChanged);
            this.textBoxX_StartPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_StartPoint_KeyPress);
            // 
            // labelX_StartPoint
            // 
            resources.ApplyResources(this.labelX_StartPoint, "labelX_StartPoint");
            this.labelX_StartPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_StartPoint, resources.GetString("labelX_StartPoint.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_StartPoint, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_StartPoint.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_StartPoint, ((int)(resources.GetObject("labelX_StartPoint.IconPadding"))));
            this.labelX_StartPoint.Name = "labelX_StartPoint";
            // 
            // textBoxX_CurrentTime
            // 
            resources.ApplyResources(this.textBoxX_CurrentTime, "textBoxX_CurrentTime");
            this.textBoxX_CurrentTime.Border.Class = "TextBoxBorder";
            this.textBoxX_CurrentTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_CurrentTime.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_CurrentTime.ButtonCustom.DisplayPosition")));
            this.textBoxX_CurrentTime.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CurrentTime.ButtonCustom.Image")));
            this.textBoxX_CurrentTime.ButtonCustom.Text = resources.GetString("textBoxX_CurrentTime.ButtonCustom.Text");
            this.textBoxX_CurrentTime.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_CurrentTime.ButtonCustom2.DisplayPosition")));
            this.textBoxX_CurrentTime.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CurrentTime.ButtonCustom2.Image")));
            this.textBoxX_CurrentTime.ButtonCustom2.Text = resources.GetString("textBoxX_CurrentTime.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_CurrentTime, resources.GetString("textBoxX_CurrentTime.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_CurrentTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_CurrentTime.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_CurrentTime, ((int)(resources.GetObject("textBoxX_CurrentTime.IconPadding"))));
            this.textBoxX_CurrentTime.Name = "textBoxX_CurrentTime";
            this.textBoxX_CurrentTime.TextChanged += new System.EventHandler(this.textBoxX_CurrentTime_TextChanged);
            this.textBoxX_CurrentTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_CurrentTime_KeyPress);
            // 
            // labelX_CunntetMarkTime
            // 
            resources.ApplyResources(this.labelX_CunntetMarkTime, "labelX_CunntetMarkTime");
            this.labelX_CunntetMarkTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX_CunntetMarkTime, resources.GetString("labelX_CunntetMarkTime.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX_CunntetMarkTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX_CunntetMarkTime.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX_CunntetMarkTime, ((int)(resources.GetObject("labelX_CunntetMarkTime.IconPadding"))));
            this.labelX_CunntetMarkTime.Name = "labelX_CunntetMarkTime";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.errorProvider1.SetError(this.dateTimePicker1, resources.GetString("dateTimePicker1.Error"));
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.errorProvider1.SetIconAlignment(this.dateTimePicker1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dateTimePicker1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dateTimePicker1, ((int)(resources.GetObject("dateTimePicker1.IconPadding"))));
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // checkBoxX_Reset
            // 
            resources.ApplyResources(this.checkBoxX_Reset, "checkBoxX_Reset");
            this.checkBoxX_Reset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX_Reset, resources.GetString("checkBoxX_Reset.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX_Reset, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX_Reset.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX_Reset, ((int)(resources.GetObject("checkBoxX_Reset.IconPadding"))));
            this.checkBoxX_Reset.Name = "checkBoxX_Reset";
            this.checkBoxX_Reset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Reset.CheckedChanged += new System.EventHandler(this.checkBoxX_Reset_CheckedChanged);
            // 
            // UserControlJumpNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.checkBoxX_Reset);
            this.Controls.Add(this.checkBoxX_appendTimes);
            this.Controls.Add(this.textBoxX_appendPrifix);
            this.Controls.Add(this.textBoxX_Distance);
            this.Controls.Add(this.textBoxX_Surfix);
            this.Controls.Add(this.textBoxX_EndPoint);
            this.Controls.Add(this.labelX_AppendPrifix);
            this.Controls.Add(this.textBoxX_JumpNumTotalLength);
            this.Controls.Add(this.labelX_Distance);
            this.Controls.Add(this.textBoxX_StepLength);
            this.Controls.Add(this.labelX_Surfix);
            this.Controls.Add(this.labelX_JumpNumTotalLength);
            this.Controls.Add(this.textBoxX_Prifix);
            this.Controls.Add(this.labelX_StepLength);
            this.Controls.Add(this.labelX_EndPoint);
            this.Controls.Add(this.labelX_Prifix);
            this.Controls.Add(this.textBoxX_StartPoint);
            this.Controls.Add(this.labelX_StartPoint);
            this.Controls.Add(this.textBoxX_CurrentTime);
            this.Controls.Add(this.labelX_CunntetMarkTime);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "UserControlJumpNumber";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_appendTimes;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_appendPrifix;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Distance;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Surfix;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_EndPoint;
        private DevComponents.DotNetBar.LabelX labelX_AppendPrifix;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_JumpNumTotalLength;
        private DevComponents.DotNetBar.LabelX labelX_Distance;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_StepLength;
        private DevComponents.DotNetBar.LabelX labelX_Surfix;
        private DevComponents.DotNetBar.LabelX labelX_JumpNumTotalLength;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Prifix;
        private DevComponents.DotNetBar.LabelX labelX_StepLength;
        private DevComponents.DotNetBar.LabelX labelX_EndPoint;
        private DevComponents.DotNetBar.LabelX labelX_Prifix;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_StartPoint;
        private DevComponents.DotNetBar.LabelX labelX_StartPoint;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_CurrentTime;
        private DevComponents.DotNetBar.LabelX labelX_CunntetMarkTime;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Reset;
    }
}
