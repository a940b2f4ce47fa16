using System;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaTia.form
{
    /// <summary>
    /// 数据库查询：列出起止时间之间已标刻的药监码（GlobalManager.DataBase.SelectAllMarkData，
    /// 含两端）。数据库由调用者先打开；查询失败时 DataBase 自己提示，表格不变。
    /// </summary>
    public class SelectDataBase : Office2007Form
    {
        private LabelX labelX_StartTime;
        private DateTimePicker dateTimePicker_StartTime;
        private LabelX labelX_EndTime;
        private DateTimePicker dateTimePicker_EndTime;
        private ButtonX buttonX_Select;
        private ButtonX buttonX_Close;
        private DataGridViewX dataGridViewX_MarkData;

        public SelectDataBase()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelX_StartTime = new DevComponents.DotNetBar.LabelX();
            this.dateTimePicker_StartTime = new System.Windows.Forms.DateTimePicker();
            this.labelX_EndTime = new DevComponents.DotNetBar.LabelX();
            this.dateTimePicker_EndTime = new System.Windows.Forms.DateTimePicker();
            this.buttonX_Select = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Close = new DevComponents.DotNetBar.ButtonX();
            this.dataGridViewX_MarkData = new DevComponents.DotNetBar.Controls.DataGridViewX();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_MarkData)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX_StartTime
            // 
            this.labelX_StartTime.Location = new System.Drawing.Point(12, 14);
            this.labelX_StartTime.Name = "labelX_StartTime";
            this.labelX_StartTime.Size = new System.Drawing.Size(60, 23);
            this.labelX_StartTime.Text = "From";
            // 
            // dateTimePicker_StartTime
            // 
            this.dateTimePicker_StartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePicker_StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_StartTime.Location = new System.Drawing.Point(78, 14);
            this.dateTimePicker_StartTime.Name = "dateTimePicker_StartTime";
            this.dateTimePicker_StartTime.Size = new System.Drawing.Size(160, 22);
            this.dateTimePicker_StartTime.TabIndex = 0;
            this.dateTimePicker_StartTime.Value = DateTime.Today;
            // 
            // labelX_EndTime
            // 
            this.labelX_EndTime.Location = new System.Drawing.Point(252, 14);
            this.labelX_EndTime.Name = "labelX_EndTime";
            this.labelX_EndTime.Size = new System.Drawing.Size(40, 23);
            this.labelX_EndTime.Text = "To";
            // 
            // dateTimePicker_EndTime
            // 
            this.dateTimePicker_EndTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePicker_EndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_EndTime.Location = new System.Drawing.Point(298, 14);
            this.dateTimePicker_EndTime.Name = "dateTimePicker_EndTime";
            this.dateTimePicker_EndTime.Size = new System.Drawing.Size(160, 22);
            this.dateTimePicker_EndTime.TabIndex = 1;
            this.dateTimePicker_EndTime.Value = DateTime.Now;
            // 
            // buttonX_Select
            // 
            this.buttonX_Select.Location = new System.Drawing.Point(472, 14);
            this.buttonX_Select.Name = "buttonX_Select";
            this.buttonX_Select.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Select.TabIndex = 2;
            this.buttonX_Select.Text = "Select";
            this.buttonX_Select.Click += new System.EventHandler(this.buttonX_Select_Click);
            // 
            // dataGridViewX_MarkData
            // 
            this.dataGridViewX_MarkData.AllowUserToAddRows = false;
            this.dataGridViewX_MarkData.AllowUserToDeleteRows = false;
            this.dataGridViewX_MarkData.Location = new System.Drawing.Point(12, 48);
            this.dataGridViewX_MarkData.Name = "dataGridViewX_MarkData";
            this.dataGridViewX_MarkData.ReadOnly = true;
            this.dataGridViewX_MarkData.Size = new System.Drawing.Size(535, 300);
            this.dataGridViewX_MarkData.TabIndex = 3;
            // 
            // buttonX_Close
            // 
            this.buttonX_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX_Close.Location = new System.Drawing.Point(472, 358);
            this.buttonX_Close.Name = "buttonX_Close";
            this.buttonX_Close.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Close.TabIndex = 4;
            this.buttonX_Close.Text = "Close";
            // 
            // SelectDataBase
            // 
            this.CancelButton = this.buttonX_Close;
            this.ClientSize = new System.Drawing.Size(560, 392);
            this.Controls.Add(this.labelX_StartTime);
            this.Controls.Add(this.dateTimePicker_StartTime);
            this.Controls.Add(this.labelX_EndTime);
            this.Controls.Add(this.dateTimePicker_EndTime);
            this.Controls.Add(this.buttonX_Select);
            this.Controls.Add(this.dataGridViewX_MarkData);
            this.Controls.Add(this.buttonX_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDataBase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Base Select";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_MarkData)).EndInit();
            this.ResumeLayout(false);
        }

        private void buttonX_Select_Click(object sender, EventArgs e)
        {
            DataSet data = GlobalManager.DataBase.SelectAllMarkData(dateTimePicker_StartTime.Value, dateTimePicker_EndTime.Value);
            if (data != null && data.Tables.Count > 0)
            {
                dataGridViewX_MarkData.DataSource = data.Tables[0];
            }
        }
    }
}
