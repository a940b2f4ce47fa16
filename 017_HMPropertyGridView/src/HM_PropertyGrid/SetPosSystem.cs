/*
 * A dialog for choosing one of nine positions on a three-by-three grid, which stores the choice as
 * an integer in the global system parameters. The constructor reads the stored value into
 * mLocation, and InitLocation checks the matching radio button. On OK, GetPosSystem turns the
 * checked button back into an integer, which is written to the global parameters and saved. Cancel
 * changes nothing. The integer is row-major: the top row is 0 to 2, the middle row 3 to 5 and the
 * bottom row 6 to 8, each counted left to right.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HM_PropertyGridView.HM_PropertyGrid
{
    public class SetPosSystem : Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_RightBottom;
        private System.Windows.Forms.RadioButton radioButton_MidBottom;
        private System.Windows.Forms.RadioButton radioButton_LeftBottom;
        private System.Windows.Forms.RadioButton radioButton_RightMid;
        private System.Windows.Forms.RadioButton radioButton_MidMid;
        private System.Windows.Forms.RadioButton radioButton_LeftMid;
        private System.Windows.Forms.RadioButton radioButton_RightTop;
        private System.Windows.Forms.RadioButton radioButton_MidTop;
        private System.Windows.Forms.RadioButton radioButton_LeftTop;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        /// <summary>
        /// Selected grid position, equal to row * 3 + column. For example, 5 is row 1 (middle) and
        /// column 2 (right), which is the RightMid button.
        /// </summary>
        private int mLocation;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (SetPosSystem));
            groupBox1 = new System.Windows.Forms.GroupBox();
            radioButton_RightBottom = new System.Windows.Forms.RadioButton();
            radioButton_MidBottom = new System.Windows.Forms.RadioButton();
            radioButton_LeftBottom = new System.Windows.Forms.RadioButton();
            radioButton_RightMid = new System.Windows.Forms.RadioButton();
            radioButton_MidMid = new System.Windows.Forms.RadioButton();
            radioButton_LeftMid = new System.Windows.Forms.RadioButton();
            radioButton_RightTop = new System.Windows.Forms.RadioButton();
            radioButton_MidTop = new System.Windows.Forms.RadioButton();
            radioButton_LeftTop = new System.Windows.Forms.RadioButton();
            buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(radioButton_RightBottom);
            groupBox1.Controls.Add(radioButton_MidBottom);
            groupBox1.Controls.Add(radioButton_LeftBottom);
            groupBox1.Controls.Add(radioButton_RightMid);
            groupBox1.Controls.Add(radioButton_MidMid);
            groupBox1.Controls.Add(radioButton_LeftMid);
            groupBox1.Controls.Add(radioButton_RightTop);
            groupBox1.Controls.Add(radioButton_MidTop);
            groupBox1.Controls.Add(radioButton_LeftTop);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // radioButton_RightBottom
            // 
            resources.ApplyResources(radioButton_RightBottom, "radioButton_RightBottom");
            radioButton_RightBottom.Name = "radioButton_RightBottom";
            radioButton_RightBottom.UseVisualStyleBackColor = true;
            // 
            // radioButton_MidBottom
            // 
            resources.ApplyResources(radioButton_MidBottom, "radioButton_MidBottom");
            radioButton_MidBottom.Name = "radioButton_MidBottom";
            radioButton_MidBottom.UseVisualStyleBackColor = true;
            // 
            // radioButton_LeftBottom
            // 
            resources.ApplyResources(radioButton_LeftBottom, "radioButton_LeftBottom");
            radioButton_LeftBottom.Checked = true;
            radioButton_LeftBottom.Name = "radioButton_LeftBottom";
            radioButton_LeftBottom.TabStop = true;
            radioButton_LeftBottom.UseVisualStyleBackColor = true;
            // 
            // radioButton_RightMid
            // 
            resources.ApplyResources(radioButton_RightMid, "radioButton_RightMid");
            radioButton_RightMid.Name = "radioButton_RightMid";
            radioButton_RightMid.UseVisualStyleBackColor = true;
            // 
            // radioButton_MidMid
            // 
            resources.ApplyResources(radioButton_MidMid, "radioButton_MidMid");
            radioButton_MidMid.Name = "radioButton_MidMid";
            radioButton_MidMid.UseVisualStyleBackColor = true;
            // 
            // radioButton_LeftMid
            // 
            resources.ApplyResources(radioButton_LeftMid, "radioButton_LeftMid");
            radioButton_LeftMid.Name = "radioButton_LeftMid";
            radioButton_LeftMid.UseVisualStyleBackColor = true;
            // 
            // radioButton_RightTop
            // 
            resources.ApplyResources(radioButton_RightTop, "radioButton_RightTop");
            radioButton_RightTop.Name = "radioButton_RightTop";
            radioButton_RightTop.UseVisualStyleBackColor = true;
            // 
            // radioButton_MidTop
            // 
            resources.ApplyResources(radioButton_MidTop, "radioButton_MidTop");
            radioButton_MidTop.Name = "radioButton_MidTop";
            radioButton_MidTop.UseVisualStyleBackColor = true;
            // 
            // radioButton_LeftTop
            // 
            resources.ApplyResources(radioButton_LeftTop, "radioButton_LeftTop");
            radioButton_LeftTop.Name = "radioButton_LeftTop";
            radioButton_LeftTop.UseVisualStyleBackColor = true;
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(buttonX_OK, "buttonX_OK");
            buttonX_OK.AccessibleRole = AccessibleRole.PushButton;
            buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonX_OK.Name = "buttonX_OK";
            buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonX_OK.Click += new EventHandler(buttonX_OK_Click);
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(buttonX_Cancel, "buttonX_Cancel");
            buttonX_Cancel.AccessibleRole = AccessibleRole.PushButton;
            buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonX_Cancel.Name = "buttonX_Cancel";
            buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonX_Cancel.Click += new EventHandler(buttonX_Cancel_Click);
            // 
            // SetPosSystem
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonX_Cancel);
            Controls.Add(buttonX_OK);
            Controls.Add(groupBox1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SetPosSystem";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        public SetPosSystem()
        {
            InitializeComponent();
            // InitializeComponent must run first so that the radio buttons exist before
            // InitLocation checks one of them.
            mLocation = GlobalManager.HM_GlobalData._SystemParam.m_location;
            InitLocation();
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            // On a modally shown form, setting DialogResult closes the form only after this
            // handler returns, so the read and the save below still run.
            this.DialogResult = DialogResult.OK;
            GetPosSystem();
            // The new value is copied into the shared parameters before saving, so the saved
            // preferences carry the new choice.
            GlobalManager.HM_GlobalData._SystemParam.m_location = mLocation;
            GlobalManager.SystemParamClass.Save_PreferenceData( GlobalManager.HM_GlobalData._SystemParam);

        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            // Leaves the global parameters untouched, so the value read in the constructor is
            // simply dropped.
            this.DialogResult = DialogResult.Cancel;
        }

        public void InitLocation()
        {
            // Values outside 0 to 8 match no case, which leaves the designer default, the
            // bottom-left button, checked.
            switch (mLocation)
            {
                case 0:
                    radioButton_LeftTop.Checked = true;
                    break;
                case 1:
                    radioButton_MidTop.Checked = true;
                    break;
                case 2:
                    radioButton_RightTop.Checked = true;
                    break;
                case 3:
                    radioButton_LeftMid.Checked = true;
                    break;
                case 4:
                    radioButton_MidMid.Checked = true;
                    break;
                case 5:
                    radioButton_RightMid.Checked = true;
                    break;
                case 6:
                    radioButton_LeftBottom.Checked = true;
                    break;
                case 7:
                    radioButton_MidBottom.Checked = true;
                    break;
                case 8:
                    radioButton_RightBottom.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Scans the buttons in the same row-major order as InitLocation and returns the index of
        /// the first checked one. The result is also kept in mLocation, which the OK handler relies
        /// on.
        /// </summary>
        public int GetPosSystem()
        {

            if (radioButton_LeftTop.Checked )
            {
                mLocation = 0;
            }
            else if (radioButton_MidTop.Checked)
            {
                mLocation = 1;
            }
            else if (radioButton_RightTop.Checked)
            {
                mLocation = 2;
            }
            else if (radioButton_LeftMid.Checked)
            {
                mLocation = 3;
            }
            else if ( radioButton_MidMid.Checked)
            {
                mLocation = 4;
            }
            else if (radioButton_RightMid.Checked)
            {
                mLocation = 5;
            }
            else if (radioButton_LeftBottom.Checked)
            {
                mLocation = 6;
            }
            else if ( radioButton_MidBottom.Checked)
            {
                mLocation = 7;
            }
            else
            {
                // Reached for the bottom-right button and also when no button is checked, so the
                // result always lies in 0 to 8.
                mLocation = 8;
            }

            return mLocation;
        }
    }
}
