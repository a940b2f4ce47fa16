/*
 * Edits the static database settings of ElectronicSupervisionCodeMark in a modal dialog. Load
 * copies the current values into the controls. OK writes the controls back, builds stPath from
 * them by database type, and closes with DialogResult.OK. Cancel closes through its DialogResult
 * without touching any setting.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GlobalManager;

namespace OblaTia.form
{
    /// <summary>
    /// 药监码数据库配置：数据库类型、文件（SQL Server 时为数据库名）、服务器、用户名与密码。
    /// 确定后写入 ElectronicSupervisionCodeMark，并由它们拼出 GlobalManager.DataBase 打开用的
    /// 连接字符串 stPath（Access 走 OleDb，ODBC 走 SqlClient）；药监码窗口关闭时随 DataBaseSet.xml 保存。
    /// </summary>
    public class DataBaseSet : Office2007Form
    {
        private LabelX labelX_Type;
        private ComboBoxEx comboBoxEx_Type;
        private LabelX labelX_FilePath;
        private TextBoxX textBoxX_FilePath;
        private ButtonX buttonX_Browse;
        private LabelX labelX_Server;
        private TextBoxX textBoxX_Server;
        private LabelX labelX_UserName;
        private TextBoxX textBoxX_UserName;
        private LabelX labelX_PassWd;
        private TextBoxX textBoxX_PassWd;
        private ButtonX buttonX_OK;
        private ButtonX buttonX_Cancel;

        public DataBaseSet()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelX_Type = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_Type = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX_FilePath = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_FilePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_Browse = new DevComponents.DotNetBar.ButtonX();
            this.labelX_Server = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_Server = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_UserName = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_UserName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX_PassWd = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_PassWd = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelX_Type
            // 
            this.labelX_Type.Location = new System.Drawing.Point(20, 20);
            this.labelX_Type.Name = "labelX_Type";
            this.labelX_Type.Size = new System.Drawing.Size(90, 23);
            this.labelX_Type.Text = "Type";
            // 
            // comboBoxEx_Type: items in the order of GlobalManager.DataBaseType
            // 
            this.comboBoxEx_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_Type.Items.AddRange(new object[] {
            "Access 2003",
            "Access 2007",
            "SQL Server"});
            this.comboBoxEx_Type.Location = new System.Drawing.Point(116, 20);
            this.comboBoxEx_Type.Name = "comboBoxEx_Type";
            this.comboBoxEx_Type.Size = new System.Drawing.Size(200, 22);
            this.comboBoxEx_Type.TabIndex = 0;
            // 
            // labelX_FilePath
            // 
            this.labelX_FilePath.Location = new System.Drawing.Point(20, 52);
            this.labelX_FilePath.Name = "labelX_FilePath";
            this.labelX_FilePath.Size = new System.Drawing.Size(90, 23);
            this.labelX_FilePath.Text = "File / database";
            // 
            // textBoxX_FilePath
            // 
            this.textBoxX_FilePath.Location = new System.Drawing.Point(116, 52);
            this.textBoxX_FilePath.Name = "textBoxX_FilePath";
            this.textBoxX_FilePath.Size = new System.Drawing.Size(200, 22);
            this.textBoxX_FilePath.TabIndex = 1;
            // 
            // buttonX_Browse
            // 
            this.buttonX_Browse.Location = new System.Drawing.Point(322, 52);
            this.buttonX_Browse.Name = "buttonX_Browse";
            this.buttonX_Browse.Size = new System.Drawing.Size(40, 22);
            this.buttonX_Browse.TabIndex = 2;
            this.buttonX_Browse.Text = "...";
            this.buttonX_Browse.Click += new System.EventHandler(this.buttonX_Browse_Click);
            // 
            // labelX_Server
            // 
            this.labelX_Server.Location = new System.Drawing.Point(20, 84);
            this.labelX_Server.Name = "labelX_Server";
            this.labelX_Server.Size = new System.Drawing.Size(90, 23);
            this.labelX_Server.Text = "Server";
            // 
            // textBoxX_Server
            // 
            this.textBoxX_Server.Location = new System.Drawing.Point(116, 84);
            this.textBoxX_Server.Name = "textBoxX_Server";
            this.textBoxX_Server.Size = new System.Drawing.Size(200, 22);
            this.textBoxX_Server.TabIndex = 3;
            // 
            // labelX_UserName
            // 
            this.labelX_UserName.Location = new System.Drawing.Point(20, 116);
            this.labelX_UserName.Name = "labelX_UserName";
            this.labelX_UserName.Size = new System.Drawing.Size(90, 23);
            this.labelX_UserName.Text = "User name";
            // 
            // textBoxX_UserName
            // 
            this.textBoxX_UserName.Location = new System.Drawing.Point(116, 116);
            this.textBoxX_UserName.Name = "textBoxX_UserName";
            this.textBoxX_UserName.Size = new System.Drawing.Size(200, 22);
            this.textBoxX_UserName.TabIndex = 4;
            // 
            // labelX_PassWd
            // 
            this.labelX_PassWd.Location = new System.Drawing.Point(20, 148);
            this.labelX_PassWd.Name = "labelX_PassWd";
            this.labelX_PassWd.Size = new System.Drawing.Size(90, 23);
            this.labelX_PassWd.Text = "Password";
            // 
            // textBoxX_PassWd
            // 
            this.textBoxX_PassWd.Location = new System.Drawing.Point(116, 148);
            this.textBoxX_PassWd.Name = "textBoxX_PassWd";
            this.textBoxX_PassWd.PasswordChar = '*';
            this.textBoxX_PassWd.Size = new System.Drawing.Size(200, 22);
            this.textBoxX_PassWd.TabIndex = 5;
            // 
            // buttonX_OK
            // 
            this.buttonX_OK.Location = new System.Drawing.Point(160, 188);
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Size = new System.Drawing.Size(75, 23);
            this.buttonX_OK.TabIndex = 6;
            this.buttonX_OK.Text = "OK";
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // 
            // buttonX_Cancel
            // 
            this.buttonX_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Cancel.Location = new System.Drawing.Point(241, 188);
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Cancel.TabIndex = 7;
            this.buttonX_Cancel.Text = "Cancel";
            // 
            // DataBaseSet
            // 
            this.AcceptButton = this.buttonX_OK;
            this.CancelButton = this.buttonX_Cancel;
            this.ClientSize = new System.Drawing.Size(382, 228);
            this.Controls.Add(this.labelX_Type);
            this.Controls.Add(this.comboBoxEx_Type);
            this.Controls.Add(this.labelX_FilePath);
            this.Controls.Add(this.textBoxX_FilePath);
            this.Controls.Add(this.buttonX_Browse);
            this.Controls.Add(this.labelX_Server);
            this.Controls.Add(this.textBoxX_Server);
            this.Controls.Add(this.labelX_UserName);
            this.Controls.Add(this.textBoxX_UserName);
            this.Controls.Add(this.labelX_PassWd);
            this.Controls.Add(this.textBoxX_PassWd);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataBaseSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Base Set";
            this.Load += new System.EventHandler(this.DataBaseSet_Load);
            this.ResumeLayout(false);
        }

        private void DataBaseSet_Load(object sender, EventArgs e)
        {
            // The combo index is the enum value, so the item order must match DataBaseType; a
            // value outside 0 to 2 makes SelectedIndex throw ArgumentOutOfRangeException.
            comboBoxEx_Type.SelectedIndex = (int)ElectronicSupervisionCodeMark.eType;
            textBoxX_FilePath.Text = ElectronicSupervisionCodeMark.stFilePath;
            textBoxX_Server.Text = ElectronicSupervisionCodeMark.stServer;
            textBoxX_UserName.Text = ElectronicSupervisionCodeMark.stUserName;
            textBoxX_PassWd.Text = ElectronicSupervisionCodeMark.stPasswd;
        }

        private void buttonX_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Access(*.mdb;*.accdb)|*.mdb;*.accdb|All files(*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBoxX_FilePath.Text = dlg.FileName;
            }
            // The file dialog is disposed after use because it was created for this one click.
            dlg.Dispose();
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            // The plain fields are saved before the switch, so they change even when the type
            // matches no case and stPath keeps its previous value.
            ElectronicSupervisionCodeMark.eType = (DataBaseType)comboBoxEx_Type.SelectedIndex;
            ElectronicSupervisionCodeMark.stFilePath = textBoxX_FilePath.Text;
            ElectronicSupervisionCodeMark.stServer = textBoxX_Server.Text;
            ElectronicSupervisionCodeMark.stUserName = textBoxX_UserName.Text;
            ElectronicSupervisionCodeMark.stPasswd = textBoxX_PassWd.Text;
            // The Access cases differ only in the OleDb provider and append the file path as Data
            // Source. The ODBC case treats the file box as a database name and joins server,
            // database, user and password into one key=value string separated by semicolons.
            switch (ElectronicSupervisionCodeMark.eType)
            {
                case DataBaseType.Access2003:
                    ElectronicSupervisionCodeMark.stPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + textBoxX_FilePath.Text;
                    break;
                case DataBaseType.Access2007:
                    ElectronicSupervisionCodeMark.stPath = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + textBoxX_FilePath.Text;
                    break;
                case DataBaseType.ODBC:
                    ElectronicSupervisionCodeMark.stPath = "Data Source=" + textBoxX_Server.Text + ";Initial Catalog=" + textBoxX_FilePath.Text
                        + ";User ID=" + textBoxX_UserName.Text + ";Password=" + textBoxX_PassWd.Text;
                    break;
            }
            // Setting DialogResult closes the modal form and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
