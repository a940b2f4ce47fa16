/*
 * Lets the user pick a date or time display format, fills a text box with the current time in that
 * format, and records the choice in m_dataAndTime. Optionally, self-defined replacement strings
 * can be set for year, month, day, week, hour, minute and second. Each unit's checkbox opens a
 * SelfDefDate dialog and stores the returned input and replacement strings. refreshUI pushes the
 * stored settings back into the controls. While it runs, the ShowDialog flag is cleared so the
 * checkbox handlers neither open dialogs nor reset stored strings.
 */
using System;
using System.Windows.Forms;
namespace OblaTia.user_control
{
    public partial class UserControlData : UserControl
    {
        /// <summary>
        /// 激光参数结构
        /// </summary>
        private struct STLaserSetting
        {
            public int nLaserOnDelay;
            public int nLaserOffDelay;
            public int nQWidth;
            public int nQPeriod;
            public int nQStandbyWidth;
            public int nQStandbyPeriod;
            public int nLaserPower;
            public bool bLaserPowerMode; 
            public bool bLaserEnable;
            public bool nFPSMode;
            public int nFPSPower;
            public int nFPSLength;
            public int nFPSDelay;
            public int bLaserOutLevel;
            public int nIdlePower;
            public int nStandyPower;
            public bool bEnterStandbyPower;
        }
        /// <summary>
        /// Guard flag: false only while refreshUI copies stored values into the controls, so the
        /// CheckedChanged handlers know the change came from code and not from the user.
        /// </summary>
        private bool ShowDialog = true;
        /// <summary>
        /// Single store of this control's state: the format index, the generated text, the format
        /// label and the self-defined strings. Every handler writes into it.
        /// </summary>
        private EvdeVio.Object.Dialog.stDataAndTime m_dataAndTime = new EvdeVio.Object.Dialog.stDataAndTime();
        /// <summary>
        /// 数据属性
        /// </summary>        
        public EvdeVio.Object.Dialog.stDataAndTime DataAndTime
        {
            // Values assigned through the setter reach the controls only after refreshUI is
            // called.
            get { return (m_dataAndTime); }
            set { m_dataAndTime = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserControlData()
        {
            // The designer builds the controls first; SetSelected then replaces the designer's
            // combo items with the ten format strings.
            InitializeComponent();
            SetSelected();
            // The unit checkboxes stay hidden until self-definition is switched on.
            groupBox1.Visible = false;
            // Created after SetSelected, so any SelectedIndexChanged fired there touches only the
            // plain fields, never m_selfDefDate.
            m_dataAndTime.m_selfDefDate = new EvdeVio.Object.Dialog.SelfDefineDate();
            m_dataAndTime.m_selfDefDate.initialize();
        }
        /// <summary>
        /// Copies m_dataAndTime into the controls, for example after a caller has assigned
        /// DataAndTime.
        /// </summary>
        public void refreshUI()
        {
            // Setting Checked below raises the CheckedChanged handlers; with the flag cleared they
            // return early instead of opening a SelfDefDate dialog or blanking the stored strings.
            ShowDialog = false;
            comboBoxEx_Format.SelectedIndex = m_dataAndTime.m_selectIndex;
            textBoxX_Contents.Text = m_dataAndTime.m_strDataTime;
            checkBoxX_selfDefine.Checked = m_dataAndTime.m_selfDefDate.IsSelfDefDate;
            // A unit box is shown checked only when both its input and replacement strings are
            // non-empty. A dialog that was cancelled therefore shows up unchecked here.
            checkBoxX_year.Checked  = (m_dataAndTime.m_selfDefDate.inYearStr != "" && m_dataAndTime.m_selfDefDate.defYearStr != "");
            checkBoxX_month.Checked = (m_dataAndTime.m_selfDefDate.inMonthStr != "" && m_dataAndTime.m_selfDefDate.defMonthStr != "");
            checkBoxX_day.Checked = (m_dataAndTime.m_selfDefDate.inDayStr != "" && m_dataAndTime.m_selfDefDate.defDayStr != "");
            checkBoxX_week.Checked = (m_dataAndTime.m_selfDefDate.inWeekStr != "" && m_dataAndTime.m_selfDefDate.defWeekStr != "");
            checkBoxX_hour.Checked = (m_dataAndTime.m_selfDefDate.inHourStr != "" && m_dataAndTime.m_selfDefDate.defHourStr != "");
            checkBoxX_minute.Checked = (m_dataAndTime.m_selfDefDate.inMinStr != "" && m_dataAndTime.m_selfDefDate.defMinStr != "");
            checkBoxX_second.Checked = (m_dataAndTime.m_selfDefDate.inSecStr != "" && m_dataAndTime.m_selfDefDate.defSecStr != "");
            // Restored last, so user clicks after the refresh behave normally again.
            ShowDialog = true;
        }
        /// <summary>
        /// 改变数据格式时,显示相应的文本框
        /// </summary>
        private void comboBoxEx_Format_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The current time is read once, so every part of the text comes from the same
            // instant.
            DateTime now = DateTime.Now;

            int year = now.Year;
            int month = now.Month;
            int day = now.Day;
            int hour = now.Hour;//小时
            int minute = now.Minute;//分
            int second = now.Second;//秒
            // The "dddd" weekday name follows the current culture, as do the short, long and
            // 'T'/'t' patterns used below.
            string weekday = now.ToString("dddd");

            // The branch is chosen by the item's display text, so these strings must match the
            // ones added in SetSelected exactly. If none matches, the text box keeps its old
            // content but is still saved below.
            if (comboBoxEx_Format.Text == "YYYY/M/D")
            {
                textBoxX_Contents.Text = now.ToShortDateString().ToString();
            }
            else if (comboBoxEx_Format.Text == "YYYY-M-D")
            {
                // Numbers are not zero-padded: month 3, day 5 gives "-3-5" after the year.
                textBoxX_Contents.Text = System.Convert.ToString(year) + "-" + System.Convert.ToString(month) + "-" + System.Convert.ToString(day);
            }
            else if (comboBoxEx_Format.Text == "YYYY M D")
            {
                textBoxX_Contents.Text = System.Convert.ToString(year) + " " + System.Convert.ToString(month) + " " + System.Convert.ToString(day);
            }
            else if (comboBoxEx_Format.Text == "YYYY年M月D")
            {
                // Uses the culture's long date pattern, not a fixed layout.
                textBoxX_Contents.Text = now.ToLongDateString().ToString();
            }
            else if (comboBoxEx_Format.Text == "星期 YYYY M D")
            {
                textBoxX_Contents.Text = weekday + " " + System.Convert.ToString(year) + " " + System.Convert.ToString(month) + " " + System.Convert.ToString(day);
            }
            else if (comboBoxEx_Format.Text == "星期 YYYY年M月D")
            {
                textBoxX_Contents.Text = weekday + " " + System.Convert.ToString(year) + "年" + System.Convert.ToString(month) + "月" + System.Convert.ToString(day) + "日";
            }
            else if (comboBoxEx_Format.Text == "H:M:S")
            {
                // "{0:T}" gives the culture's long time pattern, with seconds.
                textBoxX_Contents.Text = String.Format("{0:T}", now);
            }
            else if (comboBoxEx_Format.Text == "H:M")
            {
                // The first 't' (short time) pattern, which has hours and minutes only.
                textBoxX_Contents.Text = now.GetDateTimeFormats('t')[0].ToString();
            }
            else if (comboBoxEx_Format.Text == "YYYY/M/D H:M:S")
            {
                // DateTime.ToString() with no format gives the culture's general date and long
                // time pattern.
                textBoxX_Contents.Text = now.ToString();
            }
            else if(comboBoxEx_Format.Text == "一年中第几天")
            {
                // Shows the day number within the year as a three-digit string.
                textBoxX_Contents.Text = getSumDay(year, month, day);
            }

            // Saved after the text is built, so m_strDataTime always holds what the box displays
            // at that moment.
            m_dataAndTime.m_selectIndex = comboBoxEx_Format.SelectedIndex;
            m_dataAndTime.m_strDataTime = textBoxX_Contents.Text;
            m_dataAndTime.m_DateFormatTypeStr = comboBoxEx_Format.Text;
        }
        /// <summary>
        /// 设置默认值
        /// </summary>
        private void SetSelected()
        {
            // Drops the designer's ComboItem entries; the plain strings added here are what
            // comboBoxEx_Format.Text is compared against.
            comboBoxEx_Format.Items.Clear();
            comboBoxEx_Format.Items.Add("YYYY/M/D");
            comboBoxEx_Format.Items.Add("YYYY-M-D");
            comboBoxEx_Format.Items.Add("YYYY M D");
            comboBoxEx_Format.Items.Add("YYYY年M月D");
            comboBoxEx_Format.Items.Add("星期 YYYY M D");
            comboBoxEx_Format.Items.Add("星期 YYYY年M月D");
            comboBoxEx_Format.Items.Add("H:M:S");
            comboBoxEx_Format.Items.Add("H:M");
            comboBoxEx_Format.Items.Add("YYYY/M/D H:M:S");
            comboBoxEx_Format.Items.Add("一年中第几天");
            comboBoxEx_Format.Text = "YYYY/M/D";
            // Selects the stored index; if it differs from the current one, SelectedIndexChanged
            // fills the text box.
            comboBoxEx_Format.SelectedIndex = m_dataAndTime.m_selectIndex;
        }

        /// <summary>
        /// Returns the day of the year, padded to three digits with zeros.
        /// </summary>
        private string getSumDay(int year, int month, int day)
        {
            int sumday = 0;
            // Index 0 holds zero so that lDay[m] is the length of month m, with February at 28.
            int[] lDay = new int[13] { 0,31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            // January and February need no leap-year check because they end before the leap day.
            if (month == 1)
               sumday = day;
            else if (month == 2)
            {
                // January's 31 days plus the day in February.
                sumday = 31 + day;
            }
            else
            {
                //判断是否是闰年     
                if (year % 4 == 0 && year % 100 != 0 || year % 400 == 0)
                    lDay[2] = 29;

                // Sums the full months before the current one. For month 3, day 5 in a non-leap
                // year: 0+31+28 = 59, plus 5 gives 64, returned as "064". In a year divisible by 4
                // but not by 100 (or divisible by 400), February counts 29, giving "065".
                for (int i = 0; i < month; i++)
                    sumday += lDay[i];
                sumday += day;
            }
            string s = sumday.ToString();
            // Pads to three characters, so day 7 becomes "007" and day 45 becomes "045".
            if (s.Length == 1)
            {
                s = "00" + s;
            }
            else if (s.Length == 2)
            {
                s = "0" + s;
            }
            return s;
        }
        //加载参数初始化
        public void Parameter_Init()
        {
            STLaserSetting tParam;
            tParam = new STLaserSetting();

            tParam.nLaserOnDelay = 90;
            tParam.nLaserOffDelay = 80;
            tParam.nQWidth = 35;
            tParam.nQPeriod = 10;
            tParam.nQStandbyWidth = 5;
            tParam.nQStandbyPeriod = 80;
            tParam.nLaserPower = 20;
            tParam.bLaserPowerMode = false;
            tParam.bLaserEnable = true;
            tParam.nFPSMode = true;
            tParam.nFPSPower = 0;
            tParam.nFPSLength = 0;
            tParam.nFPSDelay = 0;
            tParam.bLaserOutLevel = 1;

            tParam.nIdlePower = 5;
            tParam.nStandyPower = 0;
            tParam.bEnterStandbyPower = false;
        }

        private void checkBoxX_selfDefine_CheckedChanged(object sender, EventArgs e)
        {
            // During refreshUI this only makes the group box visible and leaves the stored
            // self-defined strings untouched.
            if (!ShowDialog)
            {
                groupBox1.Visible = true;
                return;
            }
            if (checkBoxX_selfDefine.Checked)
            {
                
                groupBox1.Visible =true;
                // Both branches reset m_selfDefDate through initialize(). Switching the option on
                // or off discards unit strings entered earlier.
                m_dataAndTime.m_selfDefDate.initialize();
                m_dataAndTime.m_selfDefDate.IsSelfDefDate = true;
            }
            else
            {
                groupBox1.Visible = false;
                // IsSelfDefDate is not set to true here; whether initialize() clears it depends on
                // SelfDefDate.
                m_dataAndTime.m_selfDefDate.initialize();
            }
        }
        //年
        private void checkBoxX_year_CheckedChanged(object sender, EventArgs e)
        {
            // The same pattern repeats for month, day, week, hour, minute and second, each handler
            // writing its own pair of fields.
            if (!ShowDialog) return;
            if (checkBoxX_year.Checked)
            {
                // A new modal dialog is created for each check, so nothing carries over from an
                // earlier entry.
                OblaTia.form.SelfDefDate frm = new OblaTia.form.SelfDefDate();
                // On cancel the box stays checked but the stored strings keep their previous
                // values, possibly empty; refreshUI would later show it unchecked.
                if (DialogResult.OK == frm.ShowDialog())
                {
                    m_dataAndTime.m_selfDefDate.inYearStr = frm.inputStr;
                    m_dataAndTime.m_selfDefDate.defYearStr = frm.defStr;
                }
            }
            else
            {
                // Unchecking clears both strings, which is also how refreshUI detects the unit as
                // unused.
                m_dataAndTime.m_selfDefDate.inYearStr = "";
                m_dataAndTime.m_selfDefDate.defYearStr = "";
            }
        }
        //月
        private void checkBoxX_month_CheckedChanged(object sender, EventArgs e)
        {
            if (!ShowDialog) return;
            if (checkBoxX_month.Checked)
            {
                OblaTia.form.SelfDefDate frm = new OblaTia.form.SelfDefDate();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    m_dataAndTime.m_selfDefDate.inMonthStr = frm.inputStr;
                    m_dataAndTime.m_selfDefDate.defMonthStr = frm.defStr;
                }
            }
            else
            {
                m_dataAndTime.m_selfDefDate.inMonthStr = "";
                m_dataAndTime.m_selfDefDate.defMonthStr = "";
            }
        }
        //天
        private void checkBoxX_day_CheckedChanged(object sender, EventArgs e)
        {
            if (!ShowDialog) return;
            if (checkBoxX_day.Checked)
            {
                OblaTia.form.SelfDefDate frm = new OblaTia.form.SelfDefDate();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    m_dataAndTime.m_selfDefDate.inDayStr = frm.inputStr;
                    m_dataAndTime.m_selfDefDate.defDayStr = frm.defStr;
                }
            }
            else
            {
                m_dataAndTime.m_selfDefDate.inDayStr = "";
                m_dataAndTime.m_selfDefDate.defDayStr = "";
            }
        }
        //周
        private void checkBoxX_week_CheckedChanged(object sender, EventArgs e)
        {
            if (!ShowDialog) return;
            if (checkBoxX_week.Checked)
            {
                OblaTia.form.SelfDefDate frm = new OblaTia.form.SelfDefDate();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    m_dataAndTime.m_selfDefDate.inWeekStr = frm.inputStr;
                    m_dataAndTime.m_selfDefDate.defWeekStr = frm.defStr;
                }
            }
            else
            {
                m_dataAndTime.m_selfDefDate.inWeekStr = "";
                m_dataAndTime.m_selfDefDate.defWeekStr = "";
            }
        }
        //小时
        private void checkBoxX_hour_CheckedChanged(object sender, EventArgs e)
        {
            if (!ShowDialog) return;
            if (checkBoxX_hour.Checked)
            {
                OblaTia.form.SelfDefDate frm = new OblaTia.form.SelfDefDate();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    m_dataAndTime.m_selfDefDate.inHourStr = frm.inputStr;
                    m_dataAndTime.m_selfDefDate.defHourStr = frm.defStr;
                }
            }
            else
            {
                m_dataAndTime.m_selfDefDate.inHourStr = "";
                m_dataAndTime.m_selfDefDate.defHourStr = "";
            }
        }
        //分
        private void checkBoxX_minute_CheckedChanged(object sender, EventArgs e)
        {
            if (!ShowDialog) return;
            if (checkBoxX_minute.Checked)
            {
                OblaTia.form.SelfDefDate frm = new OblaTia.form.SelfDefDate();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    m_dataAndTime.m_selfDefDate.inMinStr = frm.inputStr;
                    m_dataAndTime.m_selfDefDate.defMinStr = frm.defStr;
                }
            }
            else
            {
                m_dataAndTime.m_selfDefDate.inMinStr = "";
                m_dataAndTime.m_selfDefDate.defMinStr = "";
            }
        }
        //秒
        private void checkBoxX_second_CheckedChanged(object sender, EventArgs e)
        {
            if (!ShowDialog) return;
            if (checkBoxX_second.Checked)
            {
                OblaTia.form.SelfDefDate frm = new OblaTia.form.SelfDefDate();
                if (DialogResult.OK == frm.ShowDialog())
                {
                    m_dataAndTime.m_selfDefDate.inSecStr = frm.inputStr;
                    m_dataAndTime.m_selfDefDate.defSecStr = frm.defStr;
                }
            }
            else
            {
                m_dataAndTime.m_selfDefDate.inSecStr = "";
                m_dataAndTime.m_selfDefDate.defSecStr = "";
            }
        }
    }
}
