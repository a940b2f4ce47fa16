/*
 * Lets the user edit an arc-text object's settings in a dialog. The form holds one ArcTetx
 * instance, which a caller can replace or read back through ARCText before and after showing the
 * form. On load, the stored radius decides whether the stored angles and radius or the fixed
 * defaults fill the three numeric boxes, and the two flags always set the check boxes. OK copies
 * the boxes and check states back into the held object and sets DialogResult to OK; Cancel sets
 * DialogResult to Cancel without copying anything.
 */
using OblaTia.Interface;
using System;
using System.Windows.Forms;

namespace OblaTia.form
{
    /// <summary>
    /// 圆弧文字UI
    /// </summary>
    public partial class ArcTextSetForm : Form
    {
        ArcTetx m_arcText = new ArcTetx();

        public ArcTextSetForm()
        {
            // InitializeComponent creates the text boxes, so it must run before any of them is
            // assigned.
            InitializeComponent();
            //设置对话框默认值
            textBox_startAngle.Text = "0";
            textBox_endAngle.Text = "180";
            textBox_radius.Text = "25";
        }

        /// <summary>
        /// 圆弧文字类。
        /// </summary>
        public ArcTetx ARCText
        {
            get { return m_arcText; }
            set { m_arcText = value; }
        }

        /// <summary>
        /// 加载事件。给UI设置赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ArcTextSetForm_Load(object sender, EventArgs e)
        {
            // A radius of zero or less counts as unset, so the defaults 0, 180 and 25 are shown;
            // any positive radius, such as 10, loads all three stored values instead.
            if (m_arcText.radius <= 0)
            {
                //设置对话框默认值
                textBox_startAngle.Text = "0";
                textBox_endAngle.Text = "180";
                textBox_radius.Text = "25";
            }
            else
            {
                // TextBoxValue is a float, so the stored values are cast down before display.
                textBox_startAngle.TextBoxValue = (float)m_arcText.startAngle;
                textBox_radius.TextBoxValue = (float)m_arcText.radius;
                textBox_endAngle.TextBoxValue = (float)m_arcText.endAngle;
            }
            if (m_arcText.antiClock)
            {
                checkBoxX1_Anticlock.Checked = true;
            }
            else
            {
                checkBoxX1_Anticlock.Checked = false;
            }
            if (m_arcText.innerDirection)
            {
                checkBoxX2_inner.Checked = true;
            }
            else
            {
                checkBoxX2_inner.Checked = false;
            }

        }

        /// <summary>
        /// OK按钮的单击事件。赋值给全局变量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            // If any step throws, the message is shown and DialogResult is left unchanged so the
            // dialog stays open, but fields assigned before the failure keep their new values.
            try
            {
                m_arcText.startAngle = this.textBox_startAngle.TextBoxValue;
                m_arcText.radius = this.textBox_radius.TextBoxValue;
                m_arcText.endAngle = this.textBox_endAngle.TextBoxValue;
                if (checkBoxX1_Anticlock.Checked == true)
                {
                    m_arcText.antiClock = true;
                }
                else
                {
                    m_arcText.antiClock = false;
                }
                if (checkBoxX2_inner.Checked == true)
                {
                    m_arcText.innerDirection = true;
                }
                else
                {
                    m_arcText.innerDirection = false;
                }

                // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception )
            {
                System.Windows.Forms.MessageBox.Show(DialogResource._18);
            }

        }

        /// <summary>
        /// Cancel按钮的单击事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX2_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
