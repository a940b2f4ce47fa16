namespace HM_PropertyGridView.HM_PropertyGrid
{
    partial class BarcodeAdvance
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
            this.listBox_TextView = new System.Windows.Forms.ListBox();
            this.numericTextBox_TextWidth = new NumericTextBox.NumericTextBox();
            this.buttonX_Del = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.button_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Modify = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Add = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_FixedTextWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_MarkSelf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_SplitStr = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // listBox_TextView
            // 
            this.listBox_TextView.Enabled = false;
            this.listBox_TextView.FormattingEnabled = true;
            this.listBox_TextView.ItemHeight = 12;
            this.listBox_TextView.Location = new System.Drawing.Point(36, 100);
            this.listBox_TextView.Name = "listBox_TextView";
            this.listBox_TextView.Size = new System.Drawing.Size(241, 124);
            this.listBox_TextView.TabIndex = 156;
            // 
            // numericTextBox_TextWidth
            // 
            this.numericTextBox_TextWidth.AllowEmptyText = false;
            this.numericTextBox_TextWidth.AllowEqualToMaximumLimit = true;
            this.numericTextBox_TextWidth.AllowEqualToMinimumLimit = true;
            this.numericTextBox_TextWidth.AllowIntegersOnly = true;
            this.numericTextBox_TextWidth.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_TextWidth.ErrorMessageShowingDelay = 500;
            this.numericTextBox_TextWidth.Location = new System.Drawing.Point(187, 73);
            this.numericTextBox_TextWidth.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_TextWidth.MaxLength = 8;
            this.numericTextBox_TextWidth.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_TextWidth.Name = "numericTextBox_TextWidth";
            this.numericTextBox_TextWidth.NegativeNotAllowed = true;
            this.numericTextBox_TextWidth.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_TextWidth.ShowScientificNotations = false;
            this.numericTextBox_TextWidth.ShowWatermarkText = true;
            this.numericTextBox_TextWidth.Size = new System.Drawing.Size(65, 21);
            this.numericTextBox_TextWidth.TabIndex = 155;
            this.numericTextBox_TextWidth.Text = "10";
            this.numericTextBox_TextWidth.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_TextWidth.TextBoxValue = 10F;
            this.numericTextBox_TextWidth.TextFormat = "g5";
            this.numericTextBox_TextWidth.Tooltip = "";
            this.numericTextBox_TextWidth.WatermarkText = "";
            this.numericTextBox_TextWidth.ZeroNotAllowed = false;
            this.numericTextBox_TextWidth.TextChanged += new System.EventHandler(this.numericTextBox_TextWidth_TextChanged);
            // 
            // buttonX_Del
            // 
            this.buttonX_Del.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Del.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Del.Enabled = false;
            this.buttonX_Del.Location = new System.Drawing.Point(304, 154);
            this.buttonX_Del.Name = "buttonX_Del";
            this.buttonX_Del.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Del.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Del.TabIndex = 154;
            this.buttonX_Del.Text = "删除";
            this.buttonX_Del.Click += new System.EventHandler(this.buttonX_Del_Click);
            // 
            // buttonX_Cancel
            // 
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Cancel.Location = new System.Drawing.Point(202, 242);
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.TabIndex = 153;
            this.buttonX_Cancel.Text = "取消";
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_OK.Location = new System.Drawing.Point(85, 242);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_OK.TabIndex = 152;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // buttonX_Modify
            // 
            this.buttonX_Modify.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Modify.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Modify.Enabled = false;
            this.buttonX_Modify.Location = new System.Drawing.Point(304, 192);
            this.buttonX_Modify.Name = "buttonX_Modify";
            this.buttonX_Modify.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Modify.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Modify.TabIndex = 151;
            this.buttonX_Modify.Text = "修改";
            this.buttonX_Modify.Click += new System.EventHandler(this.buttonX_Modify_Click);
            // 
            // buttonX_Add
            // 
            this.buttonX_Add.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Add.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Add.Enabled = false;
            this.buttonX_Add.Location = new System.Drawing.Point(304, 116);
            this.buttonX_Add.Name = "buttonX_Add";
            this.buttonX_Add.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Add.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Add.TabIndex = 150;
            this.buttonX_Add.Text = "增加";
            this.buttonX_Add.Click += new System.EventHandler(this.buttonX_Add_Click);
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(258, 78);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(19, 16);
            this.labelX1.TabIndex = 149;
            this.labelX1.Text = "mm";
            // 
            // checkBoxX_FixedTextWidth
            // 
            this.checkBoxX_FixedTextWidth.AutoSize = true;
            this.checkBoxX_FixedTextWidth.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_FixedTextWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_FixedTextWidth.FocusCuesEnabled = false;
            this.checkBoxX_FixedTextWidth.Location = new System.Drawing.Point(36, 76);
            this.checkBoxX_FixedTextWidth.Name = "checkBoxX_FixedTextWidth";
            this.checkBoxX_FixedTextWidth.Size = new System.Drawing.Size(125, 18);
            this.checkBoxX_FixedTextWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_FixedTextWidth.TabIndex = 148;
            this.checkBoxX_FixedTextWidth.Text = "使能固定文本宽度";
            this.checkBoxX_FixedTextWidth.CheckedChanged += new System.EventHandler(this.checkBoxX_FixedTextWidth_CheckedChanged);
            // 
            // checkBoxX_MarkSelf
            // 
            this.checkBoxX_MarkSelf.AutoSize = true;
            this.checkBoxX_MarkSelf.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_MarkSelf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_MarkSelf.Enabled = false;
            this.checkBoxX_MarkSelf.FocusCuesEnabled = false;
            this.checkBoxX_MarkSelf.Location = new System.Drawing.Point(36, 49);
            this.checkBoxX_MarkSelf.Name = "checkBoxX_MarkSelf";
            this.checkBoxX_MarkSelf.Size = new System.Drawing.Size(76, 18);
            this.checkBoxX_MarkSelf.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_MarkSelf.TabIndex = 147;
            this.checkBoxX_MarkSelf.Text = "标刻自己";
            this.checkBoxX_MarkSelf.CheckedChanged += new System.EventHandler(this.checkBoxX_MarkSelf_CheckedChanged);
            // 
            // checkBoxX_SplitStr
            // 
            this.checkBoxX_SplitStr.AutoSize = true;
            this.checkBoxX_SplitStr.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_SplitStr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_SplitStr.FocusCuesEnabled = false;
            this.checkBoxX_SplitStr.Location = new System.Drawing.Point(36, 22);
            this.checkBoxX_SplitStr.Name = "checkBoxX_SplitStr";
            this.checkBoxX_SplitStr.Size = new System.Drawing.Size(249, 18);
            this.checkBoxX_SplitStr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_SplitStr.TabIndex = 146;
            this.checkBoxX_SplitStr.Text = "使能分割字符串修改指定名字的文本对象";
            this.checkBoxX_SplitStr.CheckedChanged += new System.EventHandler(this.checkBoxX_SplitStr_CheckedChanged);
            // 
            // BarcodeAdvance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 279);
            this.Controls.Add(this.listBox_TextView);
            this.Controls.Add(this.numericTextBox_TextWidth);
            this.Controls.Add(this.buttonX_Del);
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.buttonX_Modify);
            this.Controls.Add(this.buttonX_Add);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.checkBoxX_FixedTextWidth);
            this.Controls.Add(this.checkBoxX_MarkSelf);
            this.Controls.Add(this.checkBoxX_SplitStr);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BarcodeAdvance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "高级";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox listBox_TextView;
        private NumericTextBox.NumericTextBox numericTextBox_TextWidth;
        private DevComponents.DotNetBar.ButtonX buttonX_Del;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private DevComponents.DotNetBar.ButtonX button_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Modify;
        private DevComponents.DotNetBar.ButtonX buttonX_Add;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_FixedTextWidth;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_MarkSelf;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_SplitStr;
    }
}
