using System;
using AnyCAD.Platform;
using System.Windows.Forms;
using System.Drawing;

namespace StpConverStl
{
    public partial class Conversion : Form
    {
        private TextBox textBox_path;
        private Button button_OpenFile;
        private Button button_Convert;
        private Button button_Exit;
        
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
            this.textBox_path = new TextBox();
            this.button_OpenFile = new Button();
            this.button_Convert = new Button();
            this.button_Exit = new Button();
            this.SuspendLayout();

            // textBox_path
            this.textBox_path.Location = new System.Drawing.Point(4, 12);
            this.textBox_path.Name = "textBox_path";
            this.textBox_path.Size = new System.Drawing.Size(328, 21);
            this.textBox_path.TabIndex = 0;

            // button_OpenFile
            this.button_OpenFile.Location = new System.Drawing.Point(335, 10);
            this.button_OpenFile.Name = "button_OpenFile";
            this.button_OpenFile.Size = new System.Drawing.Size(112, 23);
            this.button_OpenFile.TabIndex = 1;
            this.button_OpenFile.Text = "选择转换的3D文件";
            this.button_OpenFile.UseVisualStyleBackColor = true;
            this.button_OpenFile.Click += new System.EventHandler(this.button_OpenFile_Click);

            // button_Convert
            this.button_Convert.Location = new System.Drawing.Point(33, 58);
            this.button_Convert.Name = "button_Convert";
            this.button_Convert.Size = new System.Drawing.Size(136, 37);
            this.button_Convert.TabIndex = 2;
            this.button_Convert.Text = "导出STL文件";
            this.button_Convert.UseVisualStyleBackColor = true;
            this.button_Convert.Click += new System.EventHandler(this.button_Convert_Click);

            // button_Exit
            this.button_Exit.Location = new System.Drawing.Point(258, 58);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(136, 37);
            this.button_Exit.TabIndex = 4;
            this.button_Exit.Text = "退出";
            this.button_Exit.UseVisualStyleBackColor = true;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);

            // Conversion
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 107);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_Convert);
            this.Controls.Add(this.button_OpenFile);
            this.Controls.Add(this.textBox_path);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Conversion";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "3D格式转换";
            this.Load += new EventHandler(Conversion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        string srcPath = "";                                // 输入文件路径
        string dstPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "modelShape.stl";  // 输出文件路径

        public Conversion()
        {
            InitializeComponent();
        }

        public Conversion(string src)
        {
            InitializeComponent();

            srcPath = src;
            dstPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "modelShape.stl";

            convert();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        private void Conversion_Load(object sender, EventArgs e)
        {

        }

        private void button_OpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Filter = "3D IGES STEP (*.stp;*.step)|*.stp;*.step|(*.igs;*.iges)|*.igs;*.iges";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                srcPath = ofd.FileName;
                this.textBox_path.Text = srcPath;
            }
        }

        private void convert()
        {
            try
            {
                if (System.IO.File.Exists(dstPath))
                {
                    System.IO.File.Delete(dstPath);
                }
                if (System.IO.File.Exists(srcPath))
                {
                    TopoShape srcShape = GlobalInstance.BrepTools.LoadFile(srcPath);
                    TopoShapeGroup dstShape = new TopoShapeGroup();
                    dstShape.Add(srcShape);

                    GlobalInstance.BrepTools.SaveFile(dstShape, dstPath);
                }
                else
                {
                    MessageBox.Show(srcPath + "文件不存在 is no exists");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void button_Convert_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "Convert To STL File";
            sfd.Title = "Save STL";
            sfd.Filter = "save files (*.stl)|*.STL";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                dstPath = sfd.FileName;

                convert();
                if (System.IO.File.Exists(dstPath))
                {
                    MessageBox.Show("OK");
                }
            }
        }

        private void button_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
