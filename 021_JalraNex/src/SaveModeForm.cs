/*
 * Shows a small dialog for choosing one of three save modes, 2D, 2.5D or 3D, which are stored as
 * the integers 0, 1 and 2 in the shared global system parameters. When the form loads, it reads
 * the stored value and checks the matching radio-style box. Clicking OK writes the selected value
 * back, saves the whole parameter object and closes the form.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace JalraNex
{
    /// <summary>
    /// 保存模式窗口
    /// </summary>
    public class SaveModeForm : Office2007Form
    {
        #region Private Veriable
        /// <summary>
        /// The three boxes use radio-button style and stand for save-mode values 0 (2D), 1 (2.5D)
        /// and 2 (3D).
        /// </summary>
        private CheckBoxX checkBoxX_2D;
        private CheckBoxX checkBoxX2_5D;
        private CheckBoxX checkBoxX_3D;
        private ButtonX buttonX_OK;
        #endregion

        #region Constructors
        public SaveModeForm()
        {
            InitializeComponent();
            this.CenterToScreen();
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxX_2D = new CheckBoxX();
            this.checkBoxX2_5D = new CheckBoxX();
            this.checkBoxX_3D = new CheckBoxX();
            this.buttonX_OK = new ButtonX();
            this.SuspendLayout();
            // 
            // checkBoxX_2D
            // 
            this.checkBoxX_2D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_2D.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_2D.Location = new System.Drawing.Point(44, 36);
            this.checkBoxX_2D.Name = "checkBoxX_2D";
            this.checkBoxX_2D.Size = new System.Drawing.Size(73, 23);
            this.checkBoxX_2D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_2D.TabIndex = 0;
            this.checkBoxX_2D.Text = "2D";
            // 
            // checkBoxX2_5D
            // 
            this.checkBoxX2_5D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX2_5D.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX2_5D.Location = new System.Drawing.Point(139, 36);
            this.checkBoxX2_5D.Name = "checkBoxX2_5D";
            this.checkBoxX2_5D.Size = new System.Drawing.Size(73, 23);
            this.checkBoxX2_5D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX2_5D.TabIndex = 1;
            this.checkBoxX2_5D.Text = "2.5D";
            // 
            // checkBoxX_3D
            // 
            this.checkBoxX_3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_3D.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_3D.Location = new System.Drawing.Point(234, 36);
            this.checkBoxX_3D.Name = "checkBoxX_3D";
            this.checkBoxX_3D.Size = new System.Drawing.Size(73, 23);
            this.checkBoxX_3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_3D.TabIndex = 2;
            this.checkBoxX_3D.Text = "3D";
            // 
            // buttonX_OK
            // 
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_OK.Location = new System.Drawing.Point(126, 80);
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Size = new System.Drawing.Size(75, 30);
            this.buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.TabIndex = 3;
            this.buttonX_OK.Text = "确定";
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // 
            // SaveModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 117);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.checkBoxX_3D);
            this.Controls.Add(this.checkBoxX2_5D);
            this.Controls.Add(this.checkBoxX_2D);
            this.DoubleBuffered = true;
            this.Name = "SaveModeForm";
            this.Text = "保存模式选择";
            this.Load += new System.EventHandler(this.SaveModeForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
        #region Events
        private void SaveModeForm_Load(object sender, EventArgs e)
        {
            this.formInitinal();
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// 窗口初始化
        /// </summary>
        private void formInitinal()
        {
            try
            {
                // A stored value outside 0–2 leaves all three boxes unchecked.
                switch (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode)
                {
                    case 0:
                        this.checkBoxX_2D.Checked = true;
                        break;
                    case 1:
                        this.checkBoxX2_5D.Checked = true;
                        break;
                    case 2:
                        this.checkBoxX_3D.Checked = true;
                        break;
                    default:
                        break;
                }

            }
            catch (Exception)
            {
                // If reading the global parameters throws, the dialog falls back to showing 2D as
                // selected.
                this.checkBoxX_2D.Checked = true;
            }
        }
        /// <summary>
        /// 保存模式设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_OK_Click(object sender, EventArgs e)
        {

            // The boxes are tested in the order 2D, 2.5D, 3D, so the first checked one decides; if
            // none is checked, the stored mode keeps its previous value.
            if (checkBoxX_2D.Checked == true)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 0;
            }
            else if (checkBoxX2_5D.Checked == true)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 1;
            }
            else if (checkBoxX_3D.Checked == true)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 2;
            }
            // The full parameter object is saved on every OK click, even when the mode is
            // unchanged.
            GlobalManager.SystemParamClass.Save_PreferenceData(GlobalManager.HM_GlobalData._SystemParam);
            this.Close();
        }
        #endregion
    }
}
