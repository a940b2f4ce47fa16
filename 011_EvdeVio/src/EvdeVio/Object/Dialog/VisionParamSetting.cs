/*
 * Provides a dialog for editing vision and camera parameters: gray thresholds, a minimum relative
 * score, gain, exposure, mm-per-pixel scale and a center offset. Each text box's TextChanged
 * handler checks the value and, only when it passes, writes it into m_strVisionParam or a float
 * field, and then triggers side effects. Depending on the box, the side effect is a camera call
 * through m_CameraDevSettingHandle, the template event, or BgRefresh, which grabs a camera bitmap
 * and hands it to subscribers. Sliders and text boxes feed each other: a slider drag writes text,
 * and accepted text sets the slider position. Callers attach a camera handle and event handlers,
 * then push values in with the Set methods and read the results back with the Get methods.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaTia.Interface;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 视觉参数配置界面类
    /// -------------------------------------
    /// </summary>
    [Serializable()]
    public partial class VisionParamSetting : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 背景图片设置委托
        /// </summary>
        public delegate void SetBgImage_delegate(Image theImg);

        /// <summary>
        /// 刷新图像委托
        /// </summary>
        public delegate void RefreshImage_delegate();

        /// <summary>
        /// 设置参数模版委托
        /// </summary>
        public delegate void SetParameter_GetTemplate_delegate();

        /// <summary>
        /// 模板数据改变委托
        /// </summary>
        public delegate void UpdateTemplateData();

        /// <summary>
        /// 窗体结构体对象
        /// </summary>
        public structVisionParameter m_strVisionParam;
        
        public VisionMatchInterface ft= null;

        /// <summary>
        /// 相机控制对象
        /// </summary>
        private CameraDeviceSettings m_CameraDevSettingHandle;
        private VisionMatchInterface m_VisionMatchInterface;

        /// <summary>
        /// True only between MouseDown and MouseUp on slider_Gain, so that slider2_MouseMove copies
        /// the slider value into the gain box only while the button is held.
        /// </summary>
        private bool bAreaThresChanged = false;
        /// <summary>
        /// Same drag flag for slider1, gating slider1_MouseMove so plain hovering over the slider
        /// does not rewrite the score box.
        /// </summary>
        private bool bMinRelScoreChanged = false;
        /// <summary>
        /// The DPI and center fields hold the last text that parsed as a float; they are not
        /// range-checked, so zero or negative values are stored as typed.
        /// </summary>
        private float m_HorizontalDPI_mmPerPixel = 0;
        private float m_VerticalDPI_mmPerPixel = 0;
        private float m_CenterDisdanceX = 0;
        private float m_CenterDisdanceY = 0;

        /// <summary>
        /// Starts false, so the minimum-threshold box ignores every edit until SetCameraDlgText has
        /// run once; that method also clears it while it fills the boxes.
        /// </summary>
        private bool m_bUse = false;

        /// <summary>
        /// 相机读写锁
        /// </summary>
        public System.Threading.ReaderWriterLock rwl_Param = new System.Threading.ReaderWriterLock();

        /// <summary>
        /// These defaults are what the Get methods return until the matching text box receives
        /// parsable text.
        /// </summary>
        public VisionParamSetting()
        {
            InitializeComponent();
            this.m_HorizontalDPI_mmPerPixel = 0.017332f;
            this.m_VerticalDPI_mmPerPixel = 0.017318f;

            this.m_CenterDisdanceX = 0;
            this.m_CenterDisdanceY = 0;
        }

        #region //第三方库更新数据
        public event UpdateTemplateData m_UpdateTemplateData;
        /// <summary>
        /// Pushes the stored exposure and gain to the camera; SetCameraDeviceSettingHandle has to
        /// be called first because this method does not check the handle.
        /// </summary>
        public void UpdateVisionParam()
        {
            m_CameraDevSettingHandle.SetCameraExposure(m_strVisionParam.nExposure);
            m_CameraDevSettingHandle.SetCameraGain(m_strVisionParam.dGain);
        }
        #endregion

        #region 功能函数
        /// <summary>
        /// 设置相机控制对象
        /// </summary>
        /// <param name="dlgCameraDevSetting"></param>
        public void SetCameraDeviceSettingHandle(CameraDeviceSettings dlgCameraDevSetting)
        {
            this.m_CameraDevSettingHandle = dlgCameraDevSetting;
        }

        /// <summary>
        /// 获取传值对象
        /// </summary>
        /// <returns></returns>
        public structVisionParameter GetCameraSettingParamStruct()
        {
            return m_strVisionParam;
        }

        /// <summary>
        /// 从主窗体递来的参数，赋值于本窗口结构体对象
        /// </summary>
        /// <param name="tm_algCfgParam"></param>
        public void SetCameraSettingParamStruct(structVisionParameter tm_algCfgParam)
        {
            // Only stores the struct; the text boxes keep their old contents until
            // SetCameraDlgText is called.
            this.m_strVisionParam = tm_algCfgParam;
        }

        /// <summary>
        /// 从主窗体递来的参数，赋值于本窗口显示数据
        /// </summary>
        /// <param name="tm_algCfgParam"></param>
        public void SetCameraDlgText(structVisionParameter tm_algCfgParam)
        {
            // Each assignment below raises the box's TextChanged handler, so the values pass the
            // same validation and may reach the camera; only the min-threshold handler honours
            // this flag.
            this.m_bUse = false;//主要解决TextBoxTextChanged触发此处的算法。
            this.textBoxX_ThresholdMinGray.Text = tm_algCfgParam.nThresholdMin.ToString();
            this.textBoxX_ThresholdMaxGray.Text = tm_algCfgParam.nThresholdMax.ToString();
            this.textBoxX_MinRelScore.Text = tm_algCfgParam.dMinRelScore.ToString();
            // The slider holds ten times the score, truncated: a score of 75.3 gives 753, and 100,
            // the largest accepted score, gives 1000.
            this.slider1.Value = (int)(float.Parse(this.textBoxX_MinRelScore.Text) * 10);
            this.textBoxX_Gain.Text = tm_algCfgParam.dGain.ToString();
            // Gain is stored on the slider in hundredths: 11.97 gives 1197.
            this.slider_Gain.Value = (int)(float.Parse(this.textBoxX_Gain.Text) * 100);
            this.textBoxX_Exposure.Text = tm_algCfgParam.nExposure.ToString();
            this.m_bUse = true;
        }

        /// <summary>
        /// 从主窗体递来的水平和垂直参数，赋值于本窗口显示数据
        /// </summary>
        /// <param name="fHorizontalDPI"></param>
        /// <param name="fVerticalDPI"></param>
        public void SetHorAndVerDPIDlgText(float fHorizontalDPI, float fVerticalDPI)
        {
            // Setting the text runs the DPI TextChanged handlers, which both store the parsed
            // value and refresh the background image, so this call also updates what the Get
            // methods return.
            this.textBoxX_HorizontalDPI.Text = fHorizontalDPI.ToString();
            this.textBoxX_VerticalDPI.Text = fVerticalDPI.ToString();
        }

        /// <summary>
        /// 从主窗体递来中心点[X,Y]偏移参数，赋值于本窗口显示数据
        /// </summary>
        /// <param name="fCenterDisdanceX"></param>
        /// <param name="fCenterDisdanceY"></param>
        public void SetCenterDisdanceXYDlgText(float fCenterDisdanceX, float fCenterDisdanceY)
        {
            this.textBoxX_CenterDisdanceX.Text = fCenterDisdanceX.ToString();
            this.textBoxX_CenterDisdanceY.Text = fCenterDisdanceY.ToString();
        }

        /// <summary>
        /// ok按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            // For a modal dialog, assigning DialogResult closes the form and returns OK to the
            // caller of ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// cancel按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form reports Cancel; this handler does not restore earlier values,
            // so accepted edits stay in the struct and on the camera.
            this.Close();
        }
        #endregion

        #region textBox检测数据有效性
        private void textBoxX_MinRelScore_TextChanged(object sender, EventArgs e)
        {
            // An empty box only shows an error, and the struct keeps its last accepted score.
            if (this.textBoxX_MinRelScore.Text.Length == 0)
            {
                errorProvider1.SetError(this.textBoxX_MinRelScore, "Input not valid...");
            }
            else if ((!char.IsNumber(this.textBoxX_MinRelScore.Text[0])) && (this.textBoxX_MinRelScore.Text.Length == 1))
            {
                // A lone non-digit character such as "-" or "." is reported here without being
                // converted, because KeyPress can leave the box holding just that character.
                errorProvider1.SetError(this.textBoxX_MinRelScore, "value should be decimal number");
            }
            else
            {
                // Accepted scores lie in the range above 0 up to 100; zero gets its own message.
                double tm_Param = Convert.ToDouble(this.textBoxX_MinRelScore.Text);

                if (((tm_Param < 0) || (tm_Param > 100)) && (tm_Param != 0))
                {
                    errorProvider1.SetError(this.textBoxX_MinRelScore, "value should be greater than or equal to 0 and less than or equals to 100...");
                }
                else if (tm_Param == 0)
                {
                    errorProvider1.SetError(this.textBoxX_MinRelScore, "value should not be zero...");
                }
                else
                {
                    errorProvider1.SetError(this.textBoxX_MinRelScore, "");
                    // Setting the slider does not feed back into the text, because
                    // slider1_ValueChanged is empty and slider1_MouseMove only acts during a drag.
                    this.slider1.Value = (int)(float.Parse(this.textBoxX_MinRelScore.Text) * 10);
                    this.m_strVisionParam.dMinRelScore = tm_Param;

                    // Only an accepted score refreshes the background image; rejected text leaves
                    // both the struct and the display as they were.
                    BgRefresh();
                }
            }
        }

        private void textBoxX_MinRelScore_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nIndex = 0;
            nIndex = this.textBoxX_MinRelScore.Text.Length;
            // Once the box holds eight or more characters, only Backspace or a key that replaces
            // the whole selection is let through.
            if (nIndex > 7)
            {
                if ((e.KeyChar != (char)Keys.Back) && (this.textBoxX_MinRelScore.SelectedText.Length != nIndex))
                {
                    e.Handled = true;
                    return;
                }
            }

            // When the whole text is selected (including an empty box), a digit, Backspace, '.' or
            // '-' is accepted as it is, because it replaces everything.
            if ((this.textBoxX_MinRelScore.SelectedText.Length == nIndex) &&
                ((e.KeyChar >= (char)48 && e.KeyChar <= (char)57) || (e.KeyChar == (char)Keys.Back) || (e.KeyChar == (char)46) || (e.KeyChar == (char)45)))
            {

            }
            else
            {
                // Every other character is swallowed; the checks that follow only narrow down '-'
                // and '.'.
                if (((e.KeyChar < (char)48 || e.KeyChar > (char)57) && (e.KeyChar != (char)Keys.Back && e.KeyChar != (char)46)) && (e.KeyChar != (char)45))
                {
                    e.Handled = true;
                }

                // Typing '-' into text without a minus replaces the content with a lone "-". The
                // next check then swallows the key itself, so the box ends up as "-" rather than
                // "--".
                if (e.KeyChar == '-' && ((TextBox)sender).Text.IndexOf('-') == -1)
                {
                    this.textBoxX_MinRelScore.Text = e.KeyChar.ToString();
                    int nTextLength = this.textBoxX_MinRelScore.Text.Length;      //对控件里的文本赋值(用keypress事件的字符赋值) 
                    this.textBoxX_MinRelScore.SelectionStart = nTextLength;
                }
                if (e.KeyChar == '-')
                {
                    if (this.textBoxX_MinRelScore.Text != "")
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        this.textBoxX_MinRelScore.Text = e.KeyChar.ToString();
                        int nTextLength = this.textBoxX_MinRelScore.Text.Length;      //对控件里的文本赋值(用keypress事件的字符赋值) 
                        this.textBoxX_MinRelScore.SelectionStart = nTextLength;
                    }
                }
                // At most one decimal point is allowed, and a point cannot start the text.
                if ((e.KeyChar == '.') && (((TextBox)sender).Text.IndexOf('.') != -1))
                {
                    e.Handled = true;
                }
                if ((e.KeyChar == '.') && (((TextBox)sender).Text == ""))
                {
                    e.Handled = true;
                }

                if ((((TextBox)sender).Text == "0")
                    && ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && (e.KeyChar != (char)Keys.Back && e.KeyChar != (char)46 && e.KeyChar != (char)45)
                    && (e.KeyChar != (char)Keys.Back)))
                {
                    e.Handled = true;
                }
                // A point directly after a lone minus is refused, so "-." cannot be formed.
                if ((((TextBox)sender).Text == "-") && (e.KeyChar == '.'))
                {
                    e.Handled = true;
                }
            }
        }

        private void textBoxX_Exposure_TextChanged(object sender, EventArgs e)
        {
            // Exposure is parsed as an integer; the KeyPress filter lets only digits and Backspace
            // in.
            if (this.textBoxX_Exposure.Text.Length == 0)
            {
                errorProvider1.SetError(this.textBoxX_Exposure, "Input not valid...");
            }
            else
            {
                int tm_Param = Convert.ToInt32(this.textBoxX_Exposure.Text);

                // The accepted range 10 to 1000000 equals slider_Exposure's Minimum and Maximum,
                // so the slider assignment below cannot go out of range.
                if ((tm_Param < 10) || (tm_Param > 1000000))
                {
                    errorProvider1.SetError(this.textBoxX_Exposure, "value should be greater than or equal to 0 and less than or equals to 1000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBoxX_Exposure, "");
                    this.m_strVisionParam.nExposure = tm_Param;
                    // Moving the slider raises slider_Exposure_ValueChanged, which writes the same
                    // number back into this box.
                    this.slider_Exposure.Value = tm_Param;
                    // The camera call and the template event run only once a camera handle is set,
                    // so edits made before that reach only the struct.
                    if (m_CameraDevSettingHandle != null)
                    {
                        m_CameraDevSettingHandle.SetCameraExposure(tm_Param);
                        this.m_SetParameter_GetTemplate_delegate();
                    }
                }
            }
        }

        private void textBoxX_Exposure_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nIndex = 0;
            // Accepts only digits and Backspace; from eight characters on, only Backspace.
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                nIndex = this.textBoxX_Exposure.Text.Length;
                if (nIndex > 7)
                {
                    if (e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void textBoxX_ThresholdMinGray_TextChanged(object sender, EventArgs e)
        {
            // Ignored until SetCameraDlgText has enabled the form, as described at m_bUse.
            if (this.m_bUse)
            {
                if (this.textBoxX_ThresholdMinGray.Text.Length == 0)
                {
                    errorProvider1.SetError(this.textBoxX_ThresholdMinGray, "Input not valid...");
                }
                else
                {
                    int tm_Param = Convert.ToInt32(this.textBoxX_ThresholdMinGray.Text);

                    // The minimum has to stay below the stored maximum. For example, with a max of
                    // 200, 199 is accepted and 200 is rejected, and the struct keeps the previous
                    // minimum.
                    if ((tm_Param < 0) || (tm_Param >= this.m_strVisionParam.nThresholdMax))
                    {
                        errorProvider1.SetError(this.textBoxX_ThresholdMinGray, "value should be greater than or equal to 0 and less than or equals to Max Gray Threshold...");
                    }
                    else
                    {
                        errorProvider1.SetError(this.textBoxX_ThresholdMinGray, "");
                        this.m_strVisionParam.nThresholdMin = tm_Param;
                        // Raised without a null check, so a template handler must be attached
                        // before valid text arrives here.
                        this.m_SetParameter_GetTemplate_delegate();
                    }
                }
            }
        }

        private void textBoxX_ThresholdMinGray_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nIndex = 0;
            // Same digit-only, eight-character filter as the exposure box.
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                nIndex = this.textBoxX_ThresholdMinGray.Text.Length;
                if (nIndex > 7)
                {
                    if (e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void textBoxX_ThresholdMaxGray_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX_ThresholdMaxGray.Text.Length == 0)
            {
                errorProvider1.SetError(this.textBoxX_ThresholdMaxGray, "Input not valid...");
            }
            else
            {
                int tm_Param = Convert.ToInt32(this.textBoxX_ThresholdMaxGray.Text);

                // The maximum must be above the stored minimum and at most 255. While typing 200
                // with a min of 30, "2" and "20" are rejected and "200" is accepted.
                if ((tm_Param <= this.m_strVisionParam.nThresholdMin) || (tm_Param > 255))
                {
                    errorProvider1.SetError(this.textBoxX_ThresholdMaxGray, "value should be greater than or equal to 0 and less than or equals to 50000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBoxX_ThresholdMaxGray, "");
                    this.m_strVisionParam.nThresholdMax = tm_Param;
                    this.m_SetParameter_GetTemplate_delegate();
                }
            }
        }

        private void textBoxX_ThresholdMaxGray_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nIndex = 0;
            // Same digit-only, eight-character filter as the exposure box.
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                nIndex = this.textBoxX_ThresholdMaxGray.Text.Length;
                if (nIndex > 7)
                {
                    if (e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }


        private void textBoxX_Gain_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX_Gain.Text.Length == 0)
            {
                errorProvider1.SetError(this.textBoxX_Gain, "Input not valid...");
            }
            else if ((!char.IsNumber(this.textBoxX_Gain.Text[0])) && (this.textBoxX_Gain.Text.Length == 1))
            {
                errorProvider1.SetError(this.textBoxX_Gain, "value should be decimal number");
            }
            else
            {
                double tm_Param = Convert.ToDouble(this.textBoxX_Gain.Text);

                // Gain is accepted in the range above 0 up to 11.97, which maps to slider values 1
                // to 1197.
                if ((tm_Param < 0) || (tm_Param > 11.97))
                {
                    errorProvider1.SetError(this.textBoxX_Gain, "value should be greater than or equal to 0 and less than or equals to 11.97...");
                }
                else if (tm_Param == 0)
                {
                    errorProvider1.SetError(this.textBoxX_Gain, "value should not be zero...");
                }
                else
                {
                    errorProvider1.SetError(this.textBoxX_Gain, "");
                    // Gain 2.5 becomes slider value 250.
                    this.slider_Gain.Value = (int)(float.Parse(this.textBoxX_Gain.Text) * 100);
                    this.m_strVisionParam.dGain = tm_Param;
                    // Unlike exposure, gain goes only to the camera and does not raise the
                    // template event.
                    if (m_CameraDevSettingHandle != null)
                    {
                        m_CameraDevSettingHandle.SetCameraGain(tm_Param);
                    }
                }
            }
        }

        private void textBoxX_Gain_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nIndex = 0;

            // Same key rules as the score box: length limit, whole-selection replacement, a single
            // minus and a single decimal point.
            nIndex = this.textBoxX_Gain.Text.Length;
            if (nIndex > 7)
            {
                if ((e.KeyChar != (char)Keys.Back) && (this.textBoxX_Gain.SelectedText.Length != nIndex))
                {
                    e.Handled = true;
                    return;
                }
            }

            if ((this.textBoxX_Gain.SelectedText.Length == nIndex) &&
                ((e.KeyChar >= (char)48 && e.KeyChar <= (char)57) || (e.KeyChar == (char)Keys.Back) || (e.KeyChar == (char)46) || (e.KeyChar == (char)45)))
            {

            }
            else
            {
                if (((e.KeyChar < (char)48 || e.KeyChar > (char)57) && (e.KeyChar != (char)Keys.Back && e.KeyChar != (char)46)) && (e.KeyChar != (char)45))
                {
                    e.Handled = true;
                }

                if (e.KeyChar == '-' && ((TextBox)sender).Text.IndexOf('-') == -1)
                {
                    this.textBoxX_Gain.Text = e.KeyChar.ToString();
                    int nTextLength = this.textBoxX_Gain.Text.Length;      //对控件里的文本赋值(用keypress事件的字符赋值) 
                    this.textBoxX_Gain.SelectionStart = nTextLength;
                }
                if (e.KeyChar == '-')
                {
                    if (this.textBoxX_Gain.Text != "")
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        this.textBoxX_Gain.Text = e.KeyChar.ToString();
                        int nTextLength = this.textBoxX_Gain.Text.Length;      //对控件里的文本赋值(用keypress事件的字符赋值) 
                        this.textBoxX_Gain.SelectionStart = nTextLength;
                    }
                }
                if ((e.KeyChar == '.') && (((TextBox)sender).Text.IndexOf('.') != -1))
                {
                    e.Handled = true;
                }
                if ((e.KeyChar == '.') && (((TextBox)sender).Text == ""))
                {
                    e.Handled = true;
                }

                if ((((TextBox)sender).Text == "0")
                    && ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && (e.KeyChar != (char)Keys.Back && e.KeyChar != (char)46 && e.KeyChar != (char)45)
                    && (e.KeyChar != (char)Keys.Back)))
                {
                    e.Handled = true;
                }
                if ((((TextBox)sender).Text == "-") && (e.KeyChar == '.'))
                {
                    e.Handled = true;
                }
            }
        }

        private void slider1_MouseMove(object sender, MouseEventArgs e)
        {
            // Only while dragging: slider 505 becomes the text "50.5", which then passes through
            // the score validation and background refresh.
            if (this.bMinRelScoreChanged)
            {
                this.textBoxX_MinRelScore.Text = Convert.ToString((float)((float)slider1.Value / 10));
            }
        }
        private void slider1_MouseDown(object sender, MouseEventArgs e)
        {
            // A plain click also copies the slider into the box at once; a slider value of 0
            // produces "0", which the text handler rejects.
            this.bMinRelScoreChanged = true;
            this.textBoxX_MinRelScore.Text = Convert.ToString((float)((float)slider1.Value / 10));
            // Written directly as well as through the text handler, so the struct takes the slider
            // value even when that value is 0.
            this.m_strVisionParam.dMinRelScore = (float)slider1.Value / 10;
        }
        private void slider1_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag, so later mouse moves over the slider leave the text unchanged.
            this.bMinRelScoreChanged = false;
        }

        private void slider2_MouseMove(object sender, MouseEventArgs e)
        {
            // Drag copy for gain: slider 1197 becomes "11.97", which then goes through the gain
            // validation and camera call.
            if (this.bAreaThresChanged)
            {
                this.textBoxX_Gain.Text = Convert.ToString((float)((float)slider_Gain.Value / 100));
            }
        }
        private void slider2_MouseDown(object sender, MouseEventArgs e)
        {
            // Unlike slider1, pressing the button does not copy the value; the text changes only
            // when the mouse moves.
            this.bAreaThresChanged = true;
        }
        private void slider2_MouseUp(object sender, MouseEventArgs e)
        {
            this.bAreaThresChanged = false;
        }
        #endregion

        /// <summary>
        /// 背景图片刷新事件
        /// </summary>
        public event SetBgImage_delegate m_SetBgImage_delegate;

        /// <summary>
        /// 刷新图像，调用图像设置委托，刷新模版显示
        /// </summary>
        public event RefreshImage_delegate m_RefreshImage_delegate;

        /// <summary>
        /// 设置参数模版委托
        /// </summary>
        public event SetParameter_GetTemplate_delegate m_SetParameter_GetTemplate_delegate;

        private void textBoxX_HorizontalDPI_TextChanged(object sender, EventArgs e)
        {
            float fValue;
            // Unparsable text such as "" or "abc" is skipped silently, leaving the previous value
            // in place.
            if (!float.TryParse(this.textBoxX_HorizontalDPI.Text, out fValue))
                return;
            this.m_HorizontalDPI_mmPerPixel = fValue;

            BgRefresh();
        }

        /// <summary>
        /// Shared by the score, DPI and center handlers to redraw the background with a fresh
        /// camera frame.
        /// </summary>
        private void BgRefresh()
        {
            //委托刷新背景图片
            if (m_CameraDevSettingHandle != null)
            {
                // When a camera handle is set, a background-image handler must be attached,
                // because it is invoked without a check; the refresh handler is optional.
                m_SetBgImage_delegate(m_CameraDevSettingHandle.CatchBitmap());
                //调用回调函数刷新界面
                if (m_RefreshImage_delegate != null)
                    m_RefreshImage_delegate();
            }
        }

        private void textBoxX_HorizontalDPI_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void textBoxX_VerticalDPI_TextChanged(object sender, EventArgs e)
        {
            float fValue;
            if (!float.TryParse(this.textBoxX_VerticalDPI.Text, out fValue))
                return;
            this.m_VerticalDPI_mmPerPixel = fValue;

            BgRefresh();
        }

        private void textBoxX_VerticalDPI_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        //获得点间距
        public float GetHorizontalDPI_mmPerPixel()
        {
            // These getters return stored values, not the current box text, so unparsable text
            // leaves them at the last good number.
            return m_HorizontalDPI_mmPerPixel;
        }

        //获得点间距
        public float GetVerticaDPI_mmPerPixel()
        {
            return m_VerticalDPI_mmPerPixel;
        }

        //获得中心点X偏移
        public float GetCenterDisdanceX()
        {
            return m_CenterDisdanceX;
        }

        //获得中心点Y偏移
        public float GetCenterDisdanceY()
        {
            return m_CenterDisdanceY;
        }

        private void textBoxX_CenterDisdanceX_TextChanged(object sender, EventArgs e)
        {
            float fValue;
            // No KeyPress filter is attached to the center boxes, so any text can arrive; TryParse
            // skips whatever is not a float.
            if (!float.TryParse(this.textBoxX_CenterDisdanceX.Text, out fValue))
                return;
            this.m_CenterDisdanceX = fValue;
            BgRefresh();
        }

        private void textBoxX_CenterDisdanceY_TextChanged(object sender, EventArgs e)
        {
            float fValue;
            if (!float.TryParse(this.textBoxX_CenterDisdanceY.Text, out fValue))
                return;
            this.m_CenterDisdanceY = fValue;
            BgRefresh();
        }

        private void slider1_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Typing and sliding stay in step: this writes the slider value into the text, and the
        /// text handler validates it and drives the camera.
        /// </summary>
        private void slider_Exposure_ValueChanged(object sender, EventArgs e)
        {
            this.textBoxX_Exposure.Text = this.slider_Exposure.Value.ToString();
        }

        private void VisionParamSetting_Load(object sender, EventArgs e)
        {
            // The template event is raised on a new thread, not the UI thread, so its handler must
            // marshal any control access back through Invoke.
            Thread test = new Thread(test1);
            test.Start();
        }

        private void test1()
        {
            // Raised without a null check, so a handler has to be attached before the form is
            // shown.
            this.m_SetParameter_GetTemplate_delegate();

        }
    }
}
