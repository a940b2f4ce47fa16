/*
 * A tool window that imports a text file into a SQLite database. The user first picks a file with
 * the "..." button, which stores it in path and enables the start button, which the designer
 * disables. Pressing start runs LoadData2, which opens the database and inserts each line of the
 * file as one row into t_record with the current time. The path field is the only state shared
 * between picking the file and importing it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.IO;
using System.Data.SQLite;

namespace OblaTia.form
{
	public class LoadDataBase : Office2007Form
	{
        /// <summary>
        /// Set only by _On_OpenDataFile when the file dialog returns OK; it is null before the
        /// first pick.
        /// </summary>
        string path;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_path;
        private ButtonX buttonX_Load;
        private PanelEx panelEx1;
        private ButtonX buttonX_Close;
        private ButtonX buttonX_StartLoad;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.ComponentModel.IContainer components = null;

        public LoadDataBase()
        {
            InitializeComponent();
            // This call comes after InitializeComponent so that the final client size is known
            // when the window is centred.
            this.CenterToScreen();
        }

        private void buttonX_Load_Click(object sender, EventArgs e)
        {
            _On_OpenDataFile();
            // If the dialog is cancelled, path keeps its previous value, so the text box shows the
            // earlier file, or is blanked on the first open.
            this.textBox_path.Text = path;
        }

        private void buttonX_StartLoad_Click(object sender, EventArgs e)
        {
            // This handler can only run after a file was chosen, because the button starts
            // disabled and only _On_OpenDataFile enables it.
            LoadData2();
        }

        private void buttonX_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void _On_OpenDataFile()
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.DefaultExt = "data";
                fileDialog.Title = "Load data";
                fileDialog.Filter = "frame files (*.txt)|*.txt|All files (*.*)|*.*";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    path = fileDialog.FileName;
                    if (path != null)
                        this.buttonX_StartLoad.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Only errors raised while showing the file dialog are caught here; the import
                // itself has no handler of its own.
                MessageBox.Show("Exception:" + ex.ToString(), "DataBase error:");
            }
        }

        private void LoadData()
        {
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
            fs.Seek(0, System.IO.SeekOrigin.Begin);

            this.progressBarX1.Value = 1;
            string str;
            while ((str = sr.ReadLine()) != null)
            {
                string sqlInsert = "insert into t_record(name,recordTime) values(@name,@recordTime)";
				SQLiteParameter[] param = new SQLiteParameter[]
				{
					new SQLiteParameter("@name",str),
					new SQLiteParameter("@recordTime",DateTime.Now)
				};
                int executeRow = GlobalManager.sqlHelper.ExcuteNonQuery(sqlInsert, ref param);
                this.progressBarX1.Value++;
            }

            sr.Close();
            fs.Close();
        }

        private void LoadData2()
        {
            // The database is DRADEFEN.db3 in the application's base directory, not the working
            // directory.
            string connstr = "Data Source =" + AppDomain.CurrentDomain.BaseDirectory + "DRADEFEN.db3";//数据库连接字符串 
            SQLiteConnection sqliteCon = new SQLiteConnection(connstr);
            // The connection is opened once and reused for every insert below.
            sqliteCon.Open();

            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
            fs.Seek(0, System.IO.SeekOrigin.Begin);

            string str;
            // Each line read, including empty ones, becomes its own row. Line breaks are stripped
            // by ReadLine and the text is decoded with the system default encoding.
            while ((str = sr.ReadLine()) != null)
            {
                string sqlInsert = "insert into t_record(name,recordTime) values(@name,@recordTime)";
                // A new command is built for each line and no transaction is used, so every insert
                // is committed on its own as it runs.
                SQLiteCommand sqliteCmd = new SQLiteCommand(sqlInsert, sqliteCon);
                sqliteCmd.Parameters.AddWithValue("@name", str);
                // The time is stored as text formatted by the current culture, not as a DateTime
                // value.
                sqliteCmd.Parameters.AddWithValue("@recordTime", DateTime.Now.ToString());

                int result = sqliteCmd.ExecuteNonQuery();
                // A result of 0 means no row was inserted. A message box appears for each such
                // line, and the loop goes on with the next one.
                if (result == 0)
                {
                    MessageBox.Show(DialogResource._85);
                }
            }

            // The connection is closed before the reader and the file stream.
            sqliteCon.Close();

            sr.Close();
            fs.Close();
        }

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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_path = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_Load = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_StartLoad = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Close = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_path
            // 
            // 
            // 
            // 
            this.textBox_path.Border.Class = "TextBoxBorder";
            this.textBox_path.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_path.Location = new System.Drawing.Point(29, 54);
            this.textBox_path.Name = "textBox_path";
            this.textBox_path.Size = new System.Drawing.Size(240, 21);
            this.textBox_path.TabIndex = 0;
            // 
            // buttonX_Load
            // 
            this.buttonX_Load.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Load.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_Load.Location = new System.Drawing.Point(294, 52);
            this.buttonX_Load.Name = "buttonX_Load";
            this.buttonX_Load.Size = new System.Drawing.Size(44, 23);
            this.buttonX_Load.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Load.TabIndex = 1;
            this.buttonX_Load.Text = "...";
            this.buttonX_Load.Click += new System.EventHandler(this.buttonX_Load_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.progressBarX1);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.textBox_path);
            this.panelEx1.Controls.Add(this.buttonX_Load);
            this.panelEx1.Location = new System.Drawing.Point(0, 1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(355, 136);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            // 
            // progressBarX1
            // 
            // 
            // 
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Location = new System.Drawing.Point(29, 93);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(309, 23);
            this.progressBarX1.TabIndex = 3;
            this.progressBarX1.Text = "progressBarX1";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(29, 16);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(118, 18);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "请指定导入的文件：";
            // 
            // buttonX_StartLoad
            // 
            this.buttonX_StartLoad.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_StartLoad.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_StartLoad.Enabled = false;
            this.buttonX_StartLoad.Location = new System.Drawing.Point(65, 150);
            this.buttonX_StartLoad.Name = "buttonX_StartLoad";
            this.buttonX_StartLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonX_StartLoad.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_StartLoad.TabIndex = 4;
            this.buttonX_StartLoad.Text = "开始导入";
            this.buttonX_StartLoad.Click += new System.EventHandler(this.buttonX_StartLoad_Click);
            // 
            // buttonX_Close
            // 
            this.buttonX_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_Close.Location = new System.Drawing.Point(223, 150);
            this.buttonX_Close.Name = "buttonX_Close";
            this.buttonX_Close.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Close.TabIndex = 5;
            this.buttonX_Close.Text = "退出";
            this.buttonX_Close.Click += new System.EventHandler(this.buttonX_Close_Click);
            // 
            // LoadDataBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 180);
            this.Controls.Add(this.buttonX_Close);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.buttonX_StartLoad);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadDataBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "导入数据库";
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion
    }

}
