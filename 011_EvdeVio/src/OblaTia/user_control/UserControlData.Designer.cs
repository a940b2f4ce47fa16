namespace OblaTia.user_control
{
    partial class UserControlData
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlData));
            this.textBoxX_Contents = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboBoxEx_Format = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.labelX_Contents = new DevComponents.DotNetBar.LabelX();
            this.labelX_Format = new DevComponents.DotNetBar.LabelX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxX_second = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_minute = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_hour = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_week = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_day = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_month = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_year = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_selfDefine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxX_Contents
            // 
            this.textBoxX_Contents.Border.Class = "TextBoxBorder";
            this.textBoxX_Contents.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_Contents, "textBoxX_Contents");
            this.textBoxX_Contents.Name = "textBoxX_Contents";
            // 
            // comboBoxEx_Format
            // 
            this.comboBoxEx_Format.DisplayMember = "Text";
            this.comboBoxEx_Format.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_Format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_Format.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx_Format, "comboBoxEx_Format");
            this.comboBoxEx_Format.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7});
            this.comboBoxEx_Format.Name = "comboBoxEx_Format";
            this.comboBoxEx_Format.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_Format.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_Format_SelectedIndexChanged);
            // 
            // comboItem1 .. comboItem7
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            resources.ApplyResources(this.comboItem2, "comboItem2");
            resources.ApplyResources(this.comboItem3, "comboItem3");
            resources.ApplyResources(this.comboItem4, "comboItem4");
            resources.ApplyResources(this.comboItem5, "comboItem5");
            resources.ApplyResources(this.comboItem6, "comboItem6");
            resources.ApplyResources(this.comboItem7, "comboItem7");
            // 
            // labelX_Contents
            // 
            this.labelX_Contents.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX_Contents, "labelX_Contents");
            this.labelX_Contents.Name = "labelX_Contents";
            // 
            // labelX_Format
            // 
            this.labelX_Format.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX_Format, "labelX_Format");
            this.labelX_Format.Name = "labelX_Format";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxX_second);
            this.groupBox1.Controls.Add(this.checkBoxX_minute);
            this.groupBox1.Controls.Add(this.checkBoxX_hour);
            this.groupBox1.Controls.Add(this.checkBoxX_week);
            this.groupBox1.Controls.Add(this.checkBoxX_day);
            this.groupBox1.Controls.Add(this.checkBoxX_month);
            this.groupBox1.Controls.Add(this.checkBoxX_year);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxX_second
            // 
            this.checkBoxX_second.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX_second, "checkBoxX_second");
            this.checkBoxX_second.Name = "checkBoxX_second";
            this.checkBoxX_second.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_second.CheckedChanged += new System.EventHandler(this.checkBoxX_second_CheckedChanged);
            // 
            // checkBoxX_minute
            // 
            this.checkBoxX_minute.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX_minute, "checkBoxX_minute");
            this.checkBoxX_minute.Name = "checkBoxX_minute";
            this.checkBoxX_minute.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_minute.CheckedChanged += new System.EventHandler(this.checkBoxX_minute_CheckedChanged);
            // 
            // checkBoxX_hour
            // 
            this.checkBoxX_hour.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX_hour, "checkBoxX_hour");
            this.checkBoxX_hour.Name = "checkBoxX_hour";
            this.checkBoxX_hour.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_hour.CheckedChanged += new System.EventHandler(this.checkBoxX_hour_CheckedChanged);
            // 
            // checkBoxX_week
            // 
            this.checkBoxX_week.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX_week, "checkBoxX_week");
            this.checkBoxX_week.Name = "checkBoxX_week";
            this.checkBoxX_week.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_week.CheckedChanged += new System.EventHandler(this.checkBoxX_week_CheckedChanged);
            // 
            // checkBoxX_day
            // 
            this.checkBoxX_day.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX_day, "checkBoxX_day");
            this.checkBoxX_day.Name = "checkBoxX_day";
            this.checkBoxX_day.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_day.CheckedChanged += new System.EventHandler(this.checkBoxX_day_CheckedChanged);
            // 
            // checkBoxX_month
            // 
            this.checkBoxX_month.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX_month, "checkBoxX_month");
            this.checkBoxX_month.Name = "checkBoxX_month";
            this.checkBoxX_month.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_month.CheckedChanged += new System.EventHandler(this.checkBoxX_month_CheckedChanged);
            // 
            // checkBoxX_year
            // 
            this.checkBoxX_year.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX_year, "checkBoxX_year");
            this.checkBoxX_year.Name = "checkBoxX_year";
            this.checkBoxX_year.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_year.CheckedChanged += new System.EventHandler(this.checkBoxX_year_CheckedChanged);
            // 
            // checkBoxX_selfDefine
            // 
            this.checkBoxX_selfDefine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX_selfDefine, "checkBoxX_selfDefine");
            this.checkBoxX_selfDefine.Name = "checkBoxX_selfDefine";
            this.checkBoxX_selfDefine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_selfDefine.CheckedChanged += new System.EventHandler(this.checkBoxX_selfDefine_CheckedChanged);
            // 
            // UserControlData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxX_selfDefine);
            this.Controls.Add(this.textBoxX_Contents);
            this.Controls.Add(this.comboBoxEx_Format);
            this.Controls.Add(this.labelX_Contents);
            this.Controls.Add(this.labelX_Format);
            this.Name = "UserControlData";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Contents;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_Format;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.DotNetBar.LabelX labelX_Contents;
        private DevComponents.DotNetBar.LabelX labelX_Format;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_second;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_minute;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_hour;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_week;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_day;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_month;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_year;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_selfDefine;
    }
}
