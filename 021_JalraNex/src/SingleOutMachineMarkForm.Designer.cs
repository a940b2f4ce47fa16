namespace JalraNex
{
    partial class SingleOutMachineMarkForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleOutMachineMarkForm));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX_DownLoadPercent = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // progressBarX1
            // 
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Name = "progressBarX1";
            // 
            // labelX_DownLoadPercent
            // 
            resources.ApplyResources(this.labelX_DownLoadPercent, "labelX_DownLoadPercent");
            this.labelX_DownLoadPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_DownLoadPercent.Name = "labelX_DownLoadPercent";
            // 
            // SingleOutMachineMarkForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelX_DownLoadPercent);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SingleOutMachineMarkForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SingleOutMachineMarkForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.LabelX labelX_DownLoadPercent;
    }
}
