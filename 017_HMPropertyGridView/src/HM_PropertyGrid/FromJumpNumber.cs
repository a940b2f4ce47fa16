/*
 * Lets the user choose how a text item is given (plain text, jump number or date and time) and
 * edit it, then returns the result through TextChange. Each radio box's handler calls ShowUC to
 * show one editor and records the chosen kind in textShapeType. ShowUC also loads the stored
 * object into that editor when their kinds match. On OK, a new object of the chosen kind is built
 * from the visible editor and replaces m_textChange. After setting TextChange, the caller must
 * call RefreshUI for the stored object to appear.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaTia.user_control;
using EvdeVio.Object.Dialog;

namespace HM_PropertyGridView.HM_PropertyGrid
{
    public partial class FromJumpNumber : Office2007Form
    {
        /// <summary>
        /// 文字样式
        /// </summary>
        private enum eJumpType : int
        {
            JumpNumberText = 0,       // 跳号
            NormalText = 1,           // 普通文字
            DataText = 2              // 时间和日期
        }

        /// <summary>
        /// Kind code of the last radio box handler that ran: 1 normal, 2 jump number, 3 date and
        /// time. It stays 0 until a handler runs, and button_OK_Click relies on it to pick which
        /// object to build.
        /// </summary>
        private int textShapeType;
        /// <summary>
        /// Comes in from the caller and is replaced on OK; Cancel leaves it as it was.
        /// </summary>
        private CTextChange m_textChange;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FromJumpNumber()
        {
            InitializeComponent();
            // m_textChange is still null here, so the dialog starts on the jump-number editor.
            RefreshUI();            
            this.MaximizeBox = false;
        }
        /// <summary>
        /// 文字数据展示
        /// </summary>
        public CTextChange TextChange
        {
            set
            {
                m_textChange = value;
            }
            get
            {
                return m_textChange;
            }
        }
        /// <summary>
        /// 展示对应UC
        /// </summary>
        /// <param name="m_nType"></param>
        public void ShowUC(int m_nType)
        {
            // Hides the other editors and shows the one for m_nType. For example, ShowUC(3) with a
            // stored object whose TextShapeType is 3 copies its dataAndTime into userControlData1
            // before showing it. Any other stored kind leaves that editor's earlier contents.
            switch (m_nType)
            {
                case 0:
                    userControlJumpNumber1.Hide();
                    textBox_Normal.Hide();
                    userControlData1.Hide();
                    break;
                case 1:
                    userControlJumpNumber1.Hide();
                    // 初始化
                    if (m_textChange != null)
                    {
                        // The cast depends on kind code 1 always being a CNormalText. The Update
                        // methods keep this pairing by passing the same number to each
                        // constructor.
                        if (m_textChange.TextShapeType == 1)
                        {
                            textBox_Normal.Text = ((CNormalText)m_textChange).TextString;
                        }
                    }
                    textBox_Normal.Show();
                    userControlData1.Hide();
                    break;
                case 2:
                    // 初始化
                    if (m_textChange != null)
                    {
                        if (m_textChange.TextShapeType == 2)
                        {
                            userControlJumpNumber1.JumpNumParameter = ((CJumpNumberText)m_textChange).jumpNumParameter;
                            userControlJumpNumber1.refreshUI();
                        }
                    }
                    userControlJumpNumber1.Show();
                    textBox_Normal.Hide();
                    userControlData1.Hide();
                    break;
                case 3:
                    // 初始化
                    if (m_textChange != null)
                    {
                        if (m_textChange.TextShapeType == 3)
                        {
                            userControlData1.DataAndTime = ((CDataText)m_textChange).dataAndTime;
                            userControlData1.refreshUI();
                        }
                    }
                    userControlJumpNumber1.Hide();
                    textBox_Normal.Hide();
                    userControlData1.Show();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 更新普通文字
        /// </summary>
        void UpdateNormalText()
        {
            // The argument is the kind code that ShowUC and RefreshUI later read back as
            // TextShapeType.
            CNormalText normalText = new CNormalText(1);
            normalText.TextString = textBox_Normal.Text;
            this.m_textChange = normalText;
        }
        /// <summary>
        /// 跳号文字
        /// </summary>
        void UpdateJumpNumText()
        {
            CJumpNumberText jumpNumText = new CJumpNumberText(2);
            jumpNumText.jumpNumParameter = userControlJumpNumber1.JumpNumParameter;
            this.m_textChange = jumpNumText;
        }
        /// <summary>
        /// 更新时间和日期文字
        /// </summary>
        void UpdateDataText()
        {
            CDataText dataText = new CDataText(3);
            dataText.dataAndTime = userControlData1.DataAndTime;
            this.m_textChange = dataText;
        }
        #region ***控件事件***
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Each case builds a fresh object from the visible editor. With textShapeType 0,
            // m_textChange is returned as it was.
            switch (textShapeType)
            {
                case 1:
                    UpdateNormalText();
                    break;
                case 2:
                    UpdateJumpNumText();
                    break;
                case 3:
                    UpdateDataText();
                    break;
                default:
                    break;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // m_textChange is not touched here, so the caller's object survives a cancel.
            this.DialogResult = DialogResult.Cancel;            
            this.Close();
        }

        private void checkBox_normal_CheckedChanged(object sender, EventArgs e)
        {
            ShowUC(1);
            textShapeType = 1;
        }

        private void checkBox_jumpNum_CheckedChanged(object sender, EventArgs e)
        {
            ShowUC(2);
            textShapeType = 2;
        }

        private void checkBox_data_CheckedChanged(object sender, EventArgs e)
        {
            ShowUC(3);
            textShapeType = 3;
        }
        #endregion
        /// <summary>
        /// 界面数据刷新
        /// </summary>
        public void RefreshUI()
        {
            if (m_textChange == null)
            {
                // With no object, the dialog defaults to the jump-number kind.
                checkBox_jumpNum.Checked = true;
                ShowUC(2);                
            }
            else
            {
                // Setting Checked lets the box's handler record textShapeType. ShowUC is also
                // called directly below, so the shown editor matches even if no change event is
                // raised. An unknown kind code checks no box, and ShowUC's default case changes
                // nothing.
                switch (m_textChange.TextShapeType)
                {
                    case 1:
                        checkBox_normal.Checked = true;
                        break;
                    case 2:
                        checkBox_jumpNum.Checked = true;
                        break;
                    case 3:
                        checkBox_data.Checked = true;
                        break;
                    default:
                        break;
                }
                ShowUC(m_textChange.TextShapeType);
            }
        }
    }
}
