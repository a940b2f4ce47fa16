/*
 * A confirmation dialog whose two buttons set DialogResult to OK or Cancel, which, when the form
 * is shown with ShowDialog, closes it and returns that choice to the caller; texts and layout come
 * from the form's resources.
 */
using System;
using Dradefen.Barcodes;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace JalraNex
{
    public class ReplaceOrNot : Office2007Form
    {
        private LabelX labelX1;
        private ButtonX buttonX_OK;
        private ButtonX buttonX_Cancle;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ReplaceOrNot()
        {
            InitializeComponent();
            // Runs after InitializeComponent so centering uses the size loaded from resources.
            this.CenterToParent();
        }
        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void buttonX_Cancle_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceOrNot));
            this.labelX1 = new LabelX();
            this.buttonX_OK = new ButtonX();
            this.buttonX_Cancle = new ButtonX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Name = "labelX1";
            this.labelX1.TextAlignment = StringAlignment.Center;
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = eButtonColor.BlueWithBackground;
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.Click += new EventHandler(this.buttonX_OK_Click);
            // 
            // buttonX_Cancle
            // 
            resources.ApplyResources(this.buttonX_Cancle, "buttonX_Cancle");
            this.buttonX_Cancle.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_Cancle.ColorTable = eButtonColor.BlueWithBackground;
            this.buttonX_Cancle.Name = "buttonX_Cancle";
            this.buttonX_Cancle.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancle.Click += new EventHandler(this.buttonX_Cancle_Click);
            // 
            // ReplaceOrNot
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonX_Cancle);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceOrNot";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
