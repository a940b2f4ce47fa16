/*
 * A small dialog that asks how many records to read and checks that number against the row count
 * of t_record in the DRADEFEN.db3 SQLite file beside the executable. On success it loads the name
 * column of records with IDs 1 up to that number into ListStr, then closes with DialogResult.OK.
 * The caller reads ListStr after an OK result; the Cancel button only closes the form. Interface
 * text switches to English only when language is "EN", and that field starts as "ZH".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Data.SQLite;

namespace OblaTia.form
{
    /// <summary>
    /// 数据管理
    /// </summary>
    public class DataManager : Office2007Form
    {
        private LabelX labelX1;
        private TextBoxX textBox_count;
        private ButtonX button_OK;
        private ButtonX button_Cancel;
        private int dataCount;
        private IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBox_count = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.button_OK = new DevComponents.DotNetBar.ButtonX();
            this.button_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(42, 36);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "读取个数";
            // 
            // textBox_count
            // 
            this.textBox_count.Border.Class = "TextBoxBorder";
            this.textBox_count.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_count.Location = new System.Drawing.Point(144, 36);
            this.textBox_count.Name = "textBox_count";
            this.textBox_count.Size = new System.Drawing.Size(100, 21);
            this.textBox_count.TabIndex = 1;
            // 
            // button_OK
            // 
            this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.button_OK.Location = new System.Drawing.Point(42, 96);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.button_Cancel.Location = new System.Drawing.Point(169, 96);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.button_Cancel.TabIndex = 0;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // DataManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 137);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_count);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataManager";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据管理";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Filled by readDataSource, which clears it first. A name is added only for IDs that
        /// exist, so the list can be shorter than the requested count.
        /// </summary>
        private List<string> listStr = new List<string>();
        public List<string> ListStr
        {
            get { return listStr; }
        }

        private string language = "ZH";
        public DataManager()
        {
            InitializeComponent();
            if (language == "EN")
            {
                this.labelX1.Text = "Read number";
                this.Text = "Data Management";
                this.button_OK.Text = "OK";
                this.button_Cancel.Text = "Cancel";
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-numeric or out-of-range input throws here and the dialog stays open.
                // Negative numbers pass both checks, read nothing and still close with OK.
                dataCount = Convert.ToInt32(this.textBox_count.Text);
            }
            catch (Exception)
            {
                if (language == "EN")
                { MessageBox.Show("Please enter a number"); }
                else
                { MessageBox.Show("请输入数字"); }
                return;
            }
            
            string sql = "select count(*) from t_record";
            int count = GetCount(sql);
            // Compares against the total row count, not the highest ID, so gaps in IDs reduce how
            // many names come back.
            if (dataCount > count)
            {
                if (language == "EN")
                { MessageBox.Show("The input data may not exceed" + count.ToString()); }
                else
                { MessageBox.Show("输入数据不得超过" + count.ToString()); }
            }
            else
            {
                readDataSource();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private int GetCount(string strSql)
        {
            //数据库连接  
            string strConn = "Data Source =" + AppDomain.CurrentDomain.BaseDirectory + "DRADEFEN.db3";
            SQLiteConnection myCon = new SQLiteConnection(strConn);
            myCon.Open();
            int Result = 0;
            SQLiteCommand gcCommand = new SQLiteCommand(strSql, myCon);
            SQLiteDataReader reader = gcCommand.ExecuteReader();
            // count(*) yields one row; Result stays 0 if none is read.
            if (reader.Read())
            {
                Result = reader.GetInt32(0);
            }
            reader.Close();
            myCon.Close();
            return Result;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void readDataSource()
        {
            string strConn = "Data Source =" + AppDomain.CurrentDomain.BaseDirectory + "DRADEFEN.db3";
            SQLiteConnection myCon = new SQLiteConnection(strConn);
            myCon.Open();
            listStr.Clear();
            string strsql;
            // Runs one query per ID from 1 to dataCount on the shared open connection. Each reader
            // is closed before the next command runs.
            for (int k = 0; k < dataCount; k++)
            {
                strsql = "select name from t_record where ID = @id";
                SQLiteCommand gcCommand1 = new SQLiteCommand(strsql, myCon);
                gcCommand1.Parameters.AddWithValue("@id", k + 1);
                SQLiteDataReader reader = gcCommand1.ExecuteReader();
                if (reader.Read())
                {
                   listStr.Add(reader.GetString(0));
                }
                reader.Close();
            }
            myCon.Close();
        }

    }
}
