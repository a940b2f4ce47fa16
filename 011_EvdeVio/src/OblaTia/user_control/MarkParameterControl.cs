/*
 * Builds laser mark-parameter editors at run time on the two tab pages laid out in the designer
 * part, showing a label and input box only for options whose enable flag is set on the current
 * GlobalManager.Laser. The display methods store that laser in m_laser, dispose whatever the pages
 * hold, create new controls, stack them in rows and fill them from the laser. KeyPress handlers
 * filter typed characters, and TextChanged handlers range-check the text, mark bad boxes through
 * errorProvider1 and write accepted values into m_laser at once. RefrehUI loads a saved parameter
 * record into the boxes. GetParmeterFromUI reads the boxes back into m_laser and maps them into
 * m_para, converting period and power units. Error_Sta reports whether any box is flagged, and a
 * display call has to come before any method that touches the generated controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing;

namespace OblaTia.user_control
{
    public partial class MarkParameterControl : UserControl
    {
        /// <summary>
        /// Label fields stay null until New_Page1_Control or New_Page2_Control creates them. Each
        /// rebuild replaces them with new instances, because the clear step disposes whatever the
        /// page held. Only labels for enabled options are added to a page; the others exist as
        /// unattached objects.
        /// </summary>
        private LabelX label_laserOnDelay;
        private LabelX label_laserOffDelay;
        private LabelX label_pulsePeriod;
        private LabelX label_pulseWidth;
        private LabelX label_power;
        private LabelX label_cwMode;
        private LabelX label_current_FPS_Mode;
        private LabelX label_FPS_Current;
        private LabelX label_FPKLength;
        private LabelX label_FPKDelay;
        private LabelX label_MarkSpeed;
        private LabelX label_MarkDelay;
        private LabelX label_PolyDelay;
        private LabelX label_JumpDelay;
        /// <summary>
        /// Drop-down for the emit-time value. AddComboxItemPulse fills it from the laser name. Its
        /// SelectedIndexChanged handler and Get_TextBox_Value both read its Text with integer
        /// parsing, so the items must be plain integers.
        /// </summary>
        private ComboBoxEx comboBoxEx_pulseWidth_MP;
        private LabelX label_pulseWidth2_MP;
        private LabelX label_RepeatCount;
        private LabelX label_JumpSpeed;
        /// <summary>
        /// Input boxes, each paired with the label of the same suffix. Methods that set Enabled or
        /// Text on them dereference them directly, so one of the display methods has to run first;
        /// until then these fields are null.
        /// </summary>
        private TextBoxX textBox_laserOnDelay;
        private TextBoxX textBox_laserOffDelay;
        private TextBoxX textBox_pulsePeriod;
        private TextBoxX textBox_pulseWidth;
        private TextBoxX textBox_power;
        private TextBoxX textBox_cwMode;
        private TextBoxX textBox_current_FPS_Mode;
        private TextBoxX textBox_FPS_Current;
        private TextBoxX textBox_FPKLength;
        private TextBoxX textBox_FPKDelay;
        private TextBoxX textBox_MarkSpeed;
        private TextBoxX textBox_MarkDelay;
        private TextBoxX textBox_PolyDelay;
        private TextBoxX textBox_JumpDelay;
        private TextBoxX textBox_EmitTime;
        private TextBoxX textBox_RepeatCount;
        private TextBoxX textBox_JumpSpeed;
        /// <summary>
        /// Model behind the boxes. Its enable flags choose which rows are built and read, and the
        /// TextChanged handlers write accepted values into it while the user types.
        /// Lead_Display_Control keeps the caller's own instance. Init_MarkParameter_Control and
        /// Refresh_Display_Control instead construct a new Laser from the caller's parameter
        /// objects and copy the name.
        /// </summary>
        private GlobalManager.Laser m_laser;

        /// <summary>
        /// Record handed out by GetParmeterFromUI. Its descriptive members (profile, material,
        /// colour, image string and the use-setting flags) are set only by SetParameter.
        /// Get_parameter overwrites its laser-property members from m_laser on each read.
        /// </summary>
        GlobalManager.DefaultMarkParemeterStruct m_para = new GlobalManager.DefaultMarkParemeterStruct();
        /// <summary>
        /// Layout steps in pixels: x_offset separates a label from its input box on the same row,
        /// and y_offset separates rows.
        /// </summary>
        int x_offset = 130; int y_offset = 30;
        /// <summary>
        /// Number of rows placed so far on the page being built. Cal_DisPosition advances it, and
        /// both New_Page methods reset it to 0 at their end, so page 2 starts again at the top row.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Row origin: x stays 28, and y is recomputed from count at the start of each
        /// Cal_DisPosition call.
        /// </summary>
        int x = 28, y = 30;
        /// <summary>
        /// Only the static frame (outer panel, two tab pages, error provider) is created here. The
        /// parameter rows are built later by a display method.
        /// </summary>
        public MarkParameterControl()
        {
            InitializeComponent();
        }

        #region EXPORT

        /// <summary>
        /// Reads the current box texts into m_laser, then maps m_laser into m_para and returns
        /// m_para. The text is parsed without checks, so an empty or non-numeric box makes Convert
        /// throw FormatException. Check Error_Sta, and make sure a display method has run, before
        /// calling.
        /// </summary>
        public GlobalManager.DefaultMarkParemeterStruct GetParmeterFromUI()
        {
            // Must run before Get_parameter. It refreshes m_laser from each enabled box, including
            // text whose TextChanged check failed and so never reached m_laser.
            Get_TextBox_Value();
            Get_parameter();
            return m_para;
        }
        /// <summary>
        /// Removes and disposes all controls on both tab pages and returns true unconditionally.
        /// The fields still refer to the disposed controls, so a display method must rebuild before
        /// any other member touches them.
        /// </summary>
        public bool ClearUI()
        {
            Clear_Page1_Control();
            Clear_Page2_Control();
            return true;
        }
        /// <summary>
        /// Reports whether page 1 holds any controls. It is false before the first display call,
        /// after ClearUI, or when the laser enables no page-1 option.
        /// </summary>
        public bool ControlsExit()
        {
            if (tabControlPanel1.Controls.Count == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Loads a saved parameter record into the UI. The rows are rebuilt from m_laser first,
        /// then each enabled box is overwritten from pam, and finally pam's remaining members are
        /// stored through SetParameter. Setting Text fires the TextChanged handlers, so values that
        /// pass their range checks also land in m_laser. Returns true unconditionally.
        /// </summary>
        public bool RefrehUI(GlobalManager.DefaultMarkParemeterStruct pam)
        {
            // Rebuilding first gives fresh controls with no error marks. New controls start
            // enabled, so an earlier setLaserPropertyTextBoxDisabled call no longer applies after
            // this.
            ReBack_Control();
            // Each value is written only when m_laser enables that option, which matches the rows
            // the rebuild just created.
            if (m_laser.laserOnDelayEnable)
            {
                textBox_laserOnDelay.Text = pam.m_LaserPropritesStruct.m_laserOnDelay.ToString("F0");
            }
            if (m_laser.laserOffDelayEnable)
            {
                textBox_laserOffDelay.Text = pam.m_LaserPropritesStruct.m_laserOffDelay.ToString("F0");
            }
            if (m_laser.pulsePeriodEnable)
            {
                // The record stores the pulse period in microseconds, but for a laser whose unit
                // is not "us" the box shows a frequency. A stored 50 becomes 1 / (50 / 1000000) =
                // 20000 per second; dividing by 1000 gives 20, shown as "20.0". Get_parameter
                // performs the reverse step.
                if (m_laser.pulsePeriodUint == "us")
                {
                    textBox_pulsePeriod.Text = pam.m_LaserPropritesStruct.m_PulsePeriod.ToString("F1");
                }
                else
                {
                    textBox_pulsePeriod.Text = ((1 / (pam.m_LaserPropritesStruct.m_PulsePeriod / 1000000) / 1000)).ToString("F1");
                }
            }
            if (m_laser.powerEnable)
            {
                // The record stores power as a percentage. When the laser's power unit is not "%",
                // the box shows a current scaled by m_fMaxWorkCurrent: 50 % with a maximum of 30
                // gives 0.5 × 30, shown as "15.00". The TextChanged handler then checks that
                // current against the work-current limits.
                if (m_laser.m_laserParameter.m_power._uint == "%")
                {
                    textBox_power.Text = pam.m_LaserPropritesStruct.m_power.ToString("F1");
                }
                else
                {
                    //转换为电流值
                    textBox_power.Text = ((pam.m_LaserPropritesStruct.m_power / 100) * ((float)m_laser.m_fMaxWorkCurrent)).ToString("F2");
                }
            }
            // Repeat count, delays and speeds are shown with the default ToString and no fixed
            // number of decimal places.
            if (m_laser.repeatCountEnable)
            {
                textBox_RepeatCount.Text = pam.m_LaserPropritesStruct.m_repeatCount.ToString();
            }
            if (m_laser.PolyDelayEnable)
            {
                textBox_PolyDelay.Text = pam.m_LaserPropritesStruct.m_polyDelay.ToString();
            }
            if (m_laser.MarkSpeedEnable)
            {
                textBox_MarkSpeed.Text = pam.m_LaserPropritesStruct.m_markSpeed.ToString();
            }
            if (m_laser.MarkDelayEnable)
            {
                textBox_MarkDelay.Text = pam.m_LaserPropritesStruct.m_markDelay.ToString();
            }
            if (m_laser.JumpDelayEnable)
            {
                textBox_JumpDelay.Text = pam.m_LaserPropritesStruct.m_jumpDelay.ToString();
            }
            if (m_laser.FPSCurrentEnable)
            {
                textBox_FPS_Current.Text = pam.m_LaserPropritesStruct.m_FPSCurrent.ToString("F0");
            }
            if (m_laser.FPKLengthEnable)
            {
                textBox_FPKLength.Text = pam.m_LaserPropritesStruct.m_FPKLength.ToString("F0");
            }

            if (m_laser.FPKDelayEnable)
            {
                textBox_FPKDelay.Text = pam.m_LaserPropritesStruct.m_FPKDelay.ToString("F0");
            }
            if (m_laser.pulseWidthEnable)
            {
                textBox_pulseWidth.Text = pam.m_LaserPropritesStruct.m_PulseWidth.ToString();
            }
            if (m_laser.bMP_ModeEnable)
            {
                comboBoxEx_pulseWidth_MP.Text = pam.m_LaserPropritesStruct.m_nEmitTime.ToString("F0");
            }
            if (m_laser.JumpSpeedEnable)
            {
                textBox_JumpSpeed.Text = pam.m_LaserPropritesStruct.m_jumpSpeed.ToString("F0");
            }
            #region 保存参数
            // Stored last, so pam's descriptive fields are available to GetParmeterFromUI. The
            // laser-property members it copies are replaced again by Get_parameter on the next
            // read.
            SetParameter(pam);
            #endregion

            return true;
        }
        /// <summary>
        /// Copies member by member into the existing m_para, so members not listed here keep their
        /// earlier values. RefrehUI calls it, and it can also be called on its own to set the
        /// descriptive fields without touching the boxes.
        /// </summary>
        public void SetParameter(GlobalManager.DefaultMarkParemeterStruct astruct)
        {
            m_para.m_descriptionString = astruct.m_descriptionString;
            m_para.m_imageByteString = astruct.m_imageByteString;
            m_para.m_laserName = astruct.m_laserName;
            m_para.m_materialString = astruct.m_materialString;
            m_para.m_penColor = astruct.m_penColor;
            m_para.m_processString = astruct.m_processString;
            m_para.m_profileName = astruct.m_profileName;
            m_para.m_unitName = astruct.m_unitName;
            m_para.m_bUseParentSetting  = astruct.m_bUseParentSetting;
            m_para.m_bUseProfileSetting = astruct.m_bUseProfileSetting;
            
            // Laser-property members that have no box on this control (axis jump speeds, standby
            // widths and periods, FPS and duty-cycle settings) are copied too. Get_parameter does
            // not overwrite them, so they come back unchanged through GetParmeterFromUI.
            m_para.m_LaserPropritesStruct.m_AxisXjumpSpeed   = astruct.m_LaserPropritesStruct.m_AxisXjumpSpeed;
            m_para.m_LaserPropritesStruct.m_AxisYjumpSpeed   = astruct.m_LaserPropritesStruct.m_AxisYjumpSpeed;
            m_para.m_LaserPropritesStruct.m_AxisZjumpSpeed   = astruct.m_LaserPropritesStruct.m_AxisZjumpSpeed;
            m_para.m_LaserPropritesStruct.m_FPKDelay            = astruct.m_LaserPropritesStruct.m_FPKDelay;
            m_para.m_LaserPropritesStruct.m_FPKLength           = astruct.m_LaserPropritesStruct.m_FPKLength;
            m_para.m_LaserPropritesStruct.m_jumpDelay           = astruct.m_LaserPropritesStruct.m_jumpDelay;
            m_para.m_LaserPropritesStruct.m_laserOffDelay       = astruct.m_LaserPropritesStruct.m_laserOffDelay;
            m_para.m_LaserPropritesStruct.m_laserOnDelay        = astruct.m_LaserPropritesStruct.m_laserOnDelay;
            m_para.m_LaserPropritesStruct.m_markDelay           = astruct.m_LaserPropritesStruct.m_markDelay;
            m_para.m_LaserPropritesStruct.m_markSpeed           = astruct.m_LaserPropritesStruct.m_markSpeed;
            m_para.m_LaserPropritesStruct.m_polyDelay           = astruct.m_LaserPropritesStruct.m_polyDelay;
            m_para.m_LaserPropritesStruct.m_power               = astruct.m_LaserPropritesStruct.m_power;
            m_para.m_LaserPropritesStruct.m_PulseWidth          = astruct.m_LaserPropritesStruct.m_PulseWidth;
            m_para.m_LaserPropritesStruct.m_standbyPulseWidth   = astruct.m_LaserPropritesStruct.m_standbyPulseWidth;
            m_para.m_LaserPropritesStruct.m_Q2_Width            = astruct.m_LaserPropritesStruct.m_Q2_Width;
            m_para.m_LaserPropritesStruct.m_Q2_Width_Standby    = astruct.m_LaserPropritesStruct.m_Q2_Width_Standby;
            m_para.m_LaserPropritesStruct.m_PulsePeriod         = astruct.m_LaserPropritesStruct.m_PulsePeriod;
            m_para.m_LaserPropritesStruct.m_standbyPulsePeriod  = astruct.m_LaserPropritesStruct.m_standbyPulsePeriod;
            m_para.m_LaserPropritesStruct.m_ModDelay            = astruct.m_LaserPropritesStruct.m_ModDelay;
            m_para.m_LaserPropritesStruct.m_repeatCount         = astruct.m_LaserPropritesStruct.m_repeatCount;
            m_para.m_LaserPropritesStruct.m_LeadTime            = astruct.m_LaserPropritesStruct.m_LeadTime;
            m_para.m_LaserPropritesStruct.m_ExtendTime          = astruct.m_LaserPropritesStruct.m_ExtendTime;
            m_para.m_LaserPropritesStruct.m_FPSStart            = astruct.m_LaserPropritesStruct.m_FPSStart;
            m_para.m_LaserPropritesStruct.m_FPSMode             = astruct.m_LaserPropritesStruct.m_FPSMode;
            m_para.m_LaserPropritesStruct.m_QControlMode        = astruct.m_LaserPropritesStruct.m_QControlMode;
            m_para.m_LaserPropritesStruct.m_FPSTime             = astruct.m_LaserPropritesStruct.m_FPSTime;
            m_para.m_LaserPropritesStruct.m_FPSCurrent          = astruct.m_LaserPropritesStruct.m_FPSCurrent;
            m_para.m_LaserPropritesStruct.m_SimmerCurrent       = astruct.m_LaserPropritesStruct.m_SimmerCurrent;
            m_para.m_LaserPropritesStruct.m_FPSDelay            = astruct.m_LaserPropritesStruct.m_FPSDelay;
            m_para.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle = astruct.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle;
            m_para.m_LaserPropritesStruct.m_fMaxDutyCycle       = astruct.m_LaserPropritesStruct.m_fMaxDutyCycle;
            m_para.m_LaserPropritesStruct.m_fMinDutyCycle       = astruct.m_LaserPropritesStruct.m_fMinDutyCycle;

            // Emit-time group. m_nBump has no box; the value copied here is overwritten by
            // m_laser.nBump when Get_parameter runs on the next read.
            m_para.m_LaserPropritesStruct.bMP_ModeEnable        = astruct.m_LaserPropritesStruct.bMP_ModeEnable;
            m_para.m_LaserPropritesStruct.m_nEmitTime           = astruct.m_LaserPropritesStruct.m_nEmitTime;
            m_para.m_LaserPropritesStruct.m_nBump               = astruct.m_LaserPropritesStruct.m_nBump;

            m_para.m_LaserPropritesStruct.m_jumpSpeed = astruct.m_LaserPropritesStruct.m_jumpSpeed;
        }
        #endregion
        /// <summary>
        /// Turns the boxes on for editing. The first nine are set unconditionally, which works even
        /// for options without a row, because New_Page1_Control creates all nine objects. The
        /// optional boxes are touched only when their flag is set.
        /// </summary>
        public void setLaserPropertyTextBoxEnabled()
        {
            textBox_laserOnDelay.Enabled = true;
            textBox_laserOffDelay.Enabled = true;
            textBox_pulsePeriod.Enabled = true;
            textBox_RepeatCount.Enabled = true;
            textBox_MarkSpeed.Enabled = true;
            textBox_PolyDelay.Enabled = true;
            textBox_MarkDelay.Enabled = true;
            textBox_JumpDelay.Enabled = true;
            textBox_power.Enabled = true;
            if (m_laser.pulseWidthEnable)
            {
                textBox_pulseWidth.Enabled = true;
            }
            if (m_laser.FPSCurrentEnable)
            {
                textBox_FPS_Current.Enabled = true;
            }
            if (m_laser.FPKLengthEnable)
            {
                textBox_FPKLength.Enabled = true;
            }
            if (m_laser.FPKDelayEnable)
            {
                textBox_FPKDelay.Enabled = true;
            }
            if (m_laser.bMP_ModeEnable)
            {
                comboBoxEx_pulseWidth_MP.Enabled = true;
            }
        }
        /// <summary>
        /// Counterpart of setLaserPropertyTextBoxEnabled for read-only display, used by
        /// Init_MarkParameter_Control. Disabled boxes still receive Text from code, so their
        /// TextChanged checks and the writes into m_laser keep running.
        /// </summary>
        public void setLaserPropertyTextBoxDisabled()
        {
            //激光配置参数
            textBox_laserOnDelay.Enabled = false;
            textBox_laserOffDelay.Enabled = false;
            textBox_pulsePeriod.Enabled = false;
            textBox_power.Enabled = false;
            textBox_RepeatCount.Enabled = false;
            textBox_MarkSpeed.Enabled = false;
            textBox_MarkDelay.Enabled = false;
            textBox_JumpDelay.Enabled = false;
            textBox_PolyDelay.Enabled = false;
            if (m_laser.pulseWidthEnable)
            {
                textBox_pulseWidth.Enabled = false;
            }
            if (m_laser.FPSCurrentEnable)
            {
                textBox_FPS_Current.Enabled = false;
            }
            if (m_laser.FPKLengthEnable)
            {
                textBox_FPKLength.Enabled = false;
            }
            if (m_laser.FPKDelayEnable)
            {
                textBox_FPKDelay.Enabled = false;
            }
            if (m_laser.bMP_ModeEnable)
            {
                comboBoxEx_pulseWidth_MP.Enabled = false;
            }
        }
        public void SetCurrentSelectObject(string astr)
        {

        }
        /// <summary>
        /// Shows the given laser for editing. m_laser becomes the caller's own object, so edits
        /// accepted by the TextChanged handlers change that instance directly.
        /// </summary>
        public void Lead_Display_Control(GlobalManager.Laser laser)
        {
            // Assigned before building, because New_Page2_Control reads the work-current limits
            // from m_laser rather than from the argument. The TextChanged handlers fired while the
            // boxes are filled also write into m_laser.
            m_laser = laser;
            Display_AllPage(laser);
            setLaserPropertyTextBoxEnabled();
        }
        /// <summary>
        /// Rebuilds both pages for the given laser without setting the enabled state, so the new
        /// boxes keep the default Enabled = true.
        /// </summary>
        public void Refresh_Display_Control(GlobalManager.Laser laser)
        {
          
            // As in Lead_Display_Control, m_laser has to be set before the pages are built.
            m_laser = new GlobalManager.Laser(laser.m_laserParameter, laser.m_markParameter);
            m_laser.laserName = laser.laserName;
            
            Add_Page1_Display_Control(laser);
            Add_Page2_Display_Control(laser);
        }
        /// <summary>
        /// Rebuilds both pages from the values now in m_laser, discarding the old controls together
        /// with their error marks.
        /// </summary>
        public void ReBack_Control()
        {
            Add_Page1_Display_Control(m_laser);
            Add_Page2_Display_Control(m_laser);
        }
        /// <summary>
        /// Shows the given laser read-only: rows are built and filled, then the boxes are disabled.
        /// m_laser is a new Laser built from the caller's parameter objects, and the filled values
        /// reach it through the TextChanged handlers.
        /// </summary>
        public void Init_MarkParameter_Control(GlobalManager.Laser laser)
        {
            m_laser = new GlobalManager.Laser(laser.m_laserParameter, laser.m_markParameter);
            m_laser.laserName = laser.laserName;
            Display_AllPage(laser);
            setLaserPropertyTextBoxDisabled();
        }
        /// <summary>
        /// Returns the origin of the next row and advances count. Rows are 30 pixels apart starting
        /// at y = 30: the first call gives (28, 30), the second (28, 60) and the third (28, 90).
        /// </summary>
        private Point Cal_DisPosition()
        {
            y = 30;
            y = y + y_offset * count;
            count++;
            return new Point(x, y);
        }
        /// <summary>
        /// Runs clear, create, fill in that order. The clear step disposes the controls the fields
        /// referred to, so new ones must be created before the fill step writes Text into them.
        /// </summary>
        private void Add_Page1_Display_Control(GlobalManager.Laser laser)//添加相关控件
        {
            Clear_Page1_Control();
            New_Page1_Control(laser);
            Add_Page1_Control_Value(laser);
        }
        /// <summary>
        /// Same three steps for the second tab page.
        /// </summary>
        private void Add_Page2_Display_Control(GlobalManager.Laser laser)//添加相关控件
        {
            Clear_Page2_Control();
            New_Page2_Control(laser);
            Add_Page2_Control_Value(laser);
        }
        /// <summary>
        /// Page 1 is built and filled first, so the pulse period is checked against the pulse width
        /// already in m_laser. The pulse width is filled in the page-2 step and is then checked
        /// against the period just accepted.
        /// </summary>
        private void Display_AllPage(GlobalManager.Laser laser)
        {
            Add_Page1_Display_Control(laser);
            Add_Page2_Display_Control(laser);
        }
        /// <summary>
        /// Creates all page-1 controls and adds a label/box row for each option the laser enables,
        /// in this fixed order: mark speed, jump speed, power, pulse period, pulse width, emit
        /// time, mark delay, poly delay, jump delay, laser-on delay, laser-off delay, repeat count.
        /// Values are mostly filled later by Add_Page1_Control_Value.
        /// </summary>
        private void New_Page1_Control(GlobalManager.Laser laser)//通过参数初始化所有的控件
        {
            //初始化控件

            //这里不能全局变量初始化，窗口会费
     #region 打标参数签
                  //激光打标控制参数 打标速度
            label_laserOnDelay = new LabelX();
            // New instances are needed on each build because the clear step disposed the previous
            // ones. They are created whether or not their option is enabled, which lets the enable
            // and disable methods reach them without null checks.
            label_laserOffDelay = new LabelX();
            label_pulsePeriod = new LabelX();
            label_power = new LabelX();
            label_MarkSpeed = new LabelX();
            label_MarkDelay = new LabelX();
            label_PolyDelay = new LabelX();
            label_JumpDelay = new LabelX();
            label_RepeatCount = new LabelX();
            comboBoxEx_pulseWidth_MP = new ComboBoxEx();
            label_pulseWidth2_MP = new LabelX();
            label_JumpSpeed = new LabelX();
            //激光打标控制参数
            textBox_laserOnDelay = new TextBoxX();
            textBox_laserOffDelay = new TextBoxX();
            textBox_pulsePeriod = new TextBoxX();
            textBox_power = new TextBoxX();
            textBox_MarkSpeed = new TextBoxX();
            textBox_MarkDelay = new TextBoxX();
            textBox_PolyDelay = new TextBoxX();
            textBox_JumpDelay = new TextBoxX();
            textBox_RepeatCount = new TextBoxX();
            textBox_EmitTime = new TextBoxX();
            textBox_JumpSpeed = new TextBoxX();
            // The pulse-width pair is created and placed on page 1 here, but its value is written
            // by Add_Page2_Control_Value.
            textBox_pulseWidth = new TextBoxX();
            label_pulseWidth = new LabelX();







      #endregion
            #region 打标参数
            //打标速度
            Point p = new Point();
            // Row pattern used for each option: take the next row origin, put the label there,
            // then move 130 pixels right for the 73 × 21 box. With mark speed as the first row,
            // the label sits at (28, 30) and the box at (158, 30).
            if (laser.MarkSpeedEnable)
            {
                p = Cal_DisPosition();  
                label_MarkSpeed.Name = "label_ModDelay";
                label_MarkSpeed.Text = DialogResource._49;
                label_MarkSpeed.Location = p;
                label_MarkSpeed.AutoSize = true;
                label_MarkSpeed.Visible = true;
                label_MarkSpeed.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_MarkSpeed);
                p.X = p.X + x_offset;

                textBox_MarkSpeed.Name = "textBox_MarkSpeed";
                textBox_MarkSpeed.Location = p;
                textBox_MarkSpeed.Size = new Size(73, 21);
                textBox_MarkSpeed.Visible = true;
                textBox_MarkSpeed.TextAlign = HorizontalAlignment.Center;
                textBox_MarkSpeed.Border.Class = "TextBoxBorder";
                textBox_MarkSpeed.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_MarkSpeed);
                // Handlers are attached before any value is set. The Text later written by
                // Add_Page1_Control_Value is therefore range-checked and copied into m_laser like
                // typed input.
                textBox_MarkSpeed.TextChanged += new EventHandler(textBox_MarkSpeed_TextChanged);
                textBox_MarkSpeed.KeyPress += new KeyPressEventHandler(textBox_MarkSpeed_KeyPress);
            }
            //JumpSpeed
            if (laser.JumpSpeedEnable)
            {
                p = Cal_DisPosition();
                label_JumpSpeed.Name = "label_JumpSpeed";
                label_JumpSpeed.Text = DialogResource._64;
                label_JumpSpeed.Location = p;
                label_JumpSpeed.AutoSize = true;
                label_JumpSpeed.Visible = true;
                label_JumpSpeed.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_JumpSpeed);
                p.X = p.X + x_offset;

                textBox_JumpSpeed.Name = "textBox_JumpSpeed";
                // This Text is set before the handlers below are attached, so it fires no
                // validation. Add_Page1_Control_Value later rewrites it with F0 formatting:
                // 1234.56 shows as "1234.6" here and then as "1235".
                textBox_JumpSpeed.Text = laser.JumpSpeed.ToString("F1");
                textBox_JumpSpeed.Location = p;
                textBox_JumpSpeed.Size = new Size(73, 21);
                textBox_JumpSpeed.Visible = true;
                textBox_JumpSpeed.TextAlign = HorizontalAlignment.Center;
                textBox_JumpSpeed.Border.Class = "TextBoxBorder";
                textBox_JumpSpeed.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_JumpSpeed);
                textBox_JumpSpeed.TextChanged += new EventHandler(textBox_JumpSpeed_TextChanged);
                textBox_JumpSpeed.KeyPress += new KeyPressEventHandler(textBox_JumpSpeed_KeyPress);
            }
            //激光能量
            if (laser.powerEnable)
            {
                p = Cal_DisPosition();
                label_power.Name = "label_LaserPower";
                label_power.Text = DialogResource._48;
                // The power unit sets the label suffix. It also decides whether the TextChanged
                // check uses 0–100 or the work-current range, and whether RefrehUI and
                // Get_parameter convert between current and percentage.
                if (laser.m_laserParameter.m_power._uint == "%")
                {
                    label_power.Text += "(%)";
                }
                else
                {
                    label_power.Text += "(A)";
                }
                label_power.Location = p;
                label_power.AutoSize = true;
                label_power.Visible = true;
                label_power.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_power);
                p.X = p.X + x_offset;

                textBox_power.Name = "textBox_power";
                textBox_power.Location = p;
                textBox_power.Size = new Size(73, 21);
                textBox_power.Visible = true;
                textBox_power.TextAlign = HorizontalAlignment.Center;
                textBox_power.Border.Class = "TextBoxBorder";
                textBox_power.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_power);
                textBox_power.TextChanged += new EventHandler(textBox_power_TextChanged);

                textBox_power.KeyPress += new KeyPressEventHandler(textBox_power_KeyPress);
            }
            //Q频率
            if (laser.pulsePeriodEnable)
            {
                p = Cal_DisPosition();
                label_pulsePeriod.Name = "label_pulsePeriod";
                // The label depends on whether the period is entered in microseconds or as a
                // frequency. The same unit test drives the conversions in RefrehUI and
                // Get_parameter and the branches taken in the period and width checks.
                if (laser.pulsePeriodUint == "us")
                {
                    label_pulsePeriod.Text = DialogResource._57;
                }
                else
                {
                    label_pulsePeriod.Text = DialogResource._46;
                }
                label_pulsePeriod.Location = p;
                label_pulsePeriod.AutoSize = true;
                label_pulsePeriod.Visible = true;
                label_pulsePeriod.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_pulsePeriod);
                p.X = p.X + x_offset;

                textBox_pulsePeriod.Name = "textBox_pulsePeriod";
                textBox_pulsePeriod.Location = p;
                textBox_pulsePeriod.Size = new Size(73, 21);
                textBox_pulsePeriod.Visible = true;
                textBox_pulsePeriod.TextAlign = HorizontalAlignment.Center;
                textBox_pulsePeriod.Border.Class = "TextBoxBorder";
                textBox_pulsePeriod.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_pulsePeriod);
                textBox_pulsePeriod.TextChanged += new EventHandler(textBox_pulsePeriod_TextChanged);
                textBox_pulsePeriod.KeyPress += new KeyPressEventHandler(textBox_pulsePeriod_KeyPress);
            }
            //Q脉宽
            if (laser.pulseWidthEnable)
            {
                p = Cal_DisPosition();
                label_pulseWidth.Name = "label_pulseWidth";
                label_pulseWidth.Text = DialogResource._47;
                label_pulseWidth.Location = p;
                label_pulseWidth.AutoSize = true;
                label_pulseWidth.Visible = true;
                label_pulseWidth.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_pulseWidth);
                p.X = p.X + x_offset;

                textBox_pulseWidth.Name = "textBox_pulseWidth";
                textBox_pulseWidth.Location = p;
                textBox_pulseWidth.Size = new Size(73, 21);
                textBox_pulseWidth.Visible = true;
                textBox_pulseWidth.TextAlign = HorizontalAlignment.Center;
                textBox_pulseWidth.Border.Class = "TextBoxBorder";
                textBox_pulseWidth.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_pulseWidth);
                textBox_pulseWidth.TextChanged += new EventHandler(textBox_pulseWidth_TextChanged);
                textBox_pulseWidth.KeyPress += new KeyPressEventHandler(textBox_pulseWidth_KeyPress);
            }
            //脉宽
            if (laser.bMP_ModeEnable)
            {
                p = Cal_DisPosition();
                label_pulseWidth2_MP.Name = "label_pulseWidth2";
                label_pulseWidth2_MP.Text = DialogResource._91;
                label_pulseWidth2_MP.Location = p;
                label_pulseWidth2_MP.AutoSize = true;
                label_pulseWidth2_MP.Visible = true;
                label_pulseWidth2_MP.BackColor = Color.Transparent;
                tabControlPanel1.Controls.Add(label_pulseWidth2_MP);
                p.X = p.X + x_offset;


                comboBoxEx_pulseWidth_MP.Name = "comboBoxEx_pulseWidth";
                // AddComboxItemPulse adds at least one item, so SelectedIndex 0 is valid. The
                // handler is attached only after that selection, so building the list does not
                // overwrite m_laser.nEmitTime.
                AddComboxItemPulse(laser.laserName);
                comboBoxEx_pulseWidth_MP.SelectedIndex = 0;
                comboBoxEx_pulseWidth_MP.Location = p;
                comboBoxEx_pulseWidth_MP.Visible = true;
                // DropDownList limits the user to picking listed items, so the selection handler
                // parses only the integer texts added by AddComboxItemPulse.
                comboBoxEx_pulseWidth_MP.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBoxEx_pulseWidth_MP.DrawMode = DrawMode.OwnerDrawFixed;

                comboBoxEx_pulseWidth_MP.Size = new Size(73, 21);
                tabControlPanel1.Controls.Add(comboBoxEx_pulseWidth_MP);
                comboBoxEx_pulseWidth_MP.SelectedIndexChanged += new EventHandler(comboBoxEx_pulseWidth_SelectedIndexChanged);
            }

            //mark delay
            if (laser.MarkDelayEnable)
            {
                p = Cal_DisPosition();
                label_MarkDelay.Name = "label_MarkDelay";
                label_MarkDelay.Text = DialogResource._50;
                label_MarkDelay.Location = p;
                label_MarkDelay.AutoSize = true;
                label_MarkDelay.Visible = true;
                label_MarkDelay.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_MarkDelay);
                p.X = p.X + x_offset;

                textBox_MarkDelay.Name = "textBox_MarkDelay";
                textBox_MarkDelay.Location = p;
                textBox_MarkDelay.Size = new Size(73, 21);
                textBox_MarkDelay.Visible = true;
                textBox_MarkDelay.TextAlign = HorizontalAlignment.Center;
                textBox_MarkDelay.Border.Class = "TextBoxBorder";
                textBox_MarkDelay.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_MarkDelay);
                textBox_MarkDelay.TextChanged += new EventHandler(textBoxMarkDelay_TextChanged);
                textBox_MarkDelay.KeyPress += new KeyPressEventHandler(textBoxMarkDelay_KeyPress);
            }
            //poly
            if (laser.PolyDelayEnable)
            {
                p = Cal_DisPosition();
                label_PolyDelay.Name = "label_PolyDelay";
                label_PolyDelay.Text = DialogResource._51;
                label_PolyDelay.Location = p;
                label_PolyDelay.AutoSize = true;
                label_PolyDelay.Visible = true;
                label_PolyDelay.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_PolyDelay);
                p.X = p.X + x_offset;

                textBox_PolyDelay.Name = "textBox_StandbyPulseWidth";
                textBox_PolyDelay.Location = p;
                textBox_PolyDelay.Size = new Size(73, 21);
                textBox_PolyDelay.Visible = true;
                textBox_PolyDelay.TextAlign = HorizontalAlignment.Center;
                textBox_PolyDelay.Border.Class = "TextBoxBorder";
                textBox_PolyDelay.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_PolyDelay);
                textBox_PolyDelay.TextChanged += new EventHandler(textBoxPolyDelay_TextChanged);
                textBox_PolyDelay.KeyPress += new KeyPressEventHandler(textBoxPolyDelay_KeyPress);
            }
            //jump delay
            if (laser.JumpDelayEnable)
            {
                p = Cal_DisPosition();
                label_JumpDelay.Name = "label_JumpDelay";
                label_JumpDelay.Text = DialogResource._52;
                label_JumpDelay.Location = p;
                label_JumpDelay.AutoSize = true;
                label_JumpDelay.Visible = true;
                label_JumpDelay.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_JumpDelay);
                p.X = p.X + x_offset;

                textBox_JumpDelay.Name = "textBox_JumpDelay";
                textBox_JumpDelay.Location = p;
                textBox_JumpDelay.Size = new Size(73, 21);
                textBox_JumpDelay.Visible = true;
                textBox_JumpDelay.TextAlign = HorizontalAlignment.Center;
                textBox_JumpDelay.Border.Class = "TextBoxBorder";
                textBox_JumpDelay.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_JumpDelay);
                textBox_JumpDelay.TextChanged += new EventHandler(textBoxJumpDelay_TextChanged);
                textBox_JumpDelay.KeyPress += new KeyPressEventHandler(textBoxJumpDelay_KeyPress);
            }

            //laser开启延时z
            if (laser.laserOnDelayEnable)
            {
                p = Cal_DisPosition();
                label_laserOnDelay.Name = "label_laserOnDelay";
                label_laserOnDelay.Text = DialogResource._44;
                label_laserOnDelay.Location = p;
                label_laserOnDelay.AutoSize = true;
                label_laserOnDelay.Visible = true;
                label_laserOnDelay.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_laserOnDelay);
                p.X = p.X + x_offset;

                textBox_laserOnDelay.Name = "textBox_laserOnDelay";
                textBox_laserOnDelay.Location = p;
                textBox_laserOnDelay.Size = new Size(73, 21);
                textBox_laserOnDelay.Visible = true;
                textBox_laserOnDelay.TextAlign = HorizontalAlignment.Center;
                textBox_laserOnDelay.Border.Class = "TextBoxBorder";
                textBox_laserOnDelay.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_laserOnDelay);
                textBox_laserOnDelay.TextChanged += new EventHandler(textBox_laserOnDelay_TextChanged);

                textBox_laserOnDelay.KeyPress += new KeyPressEventHandler(textBox_laserOnDelay_KeyPress);
            }
            //Laser 关闭延时
            if (laser.laserOffDelayEnable)
            {
                p = Cal_DisPosition();
                label_laserOffDelay.Name = "label_laserOffDelay";
                label_laserOffDelay.Text = DialogResource._45;
                label_laserOffDelay.Location = p;
                label_laserOffDelay.AutoSize = true;
                label_laserOffDelay.Visible = true;
                label_laserOffDelay.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_laserOffDelay);
                p.X = p.X + x_offset;

                textBox_laserOffDelay.Name = "textBox_laserOffDelay";
                textBox_laserOffDelay.Location = p;
                textBox_laserOffDelay.Size = new Size(73, 21);
                textBox_laserOffDelay.Visible = true;
                textBox_laserOffDelay.TextAlign = HorizontalAlignment.Center;
                textBox_laserOffDelay.Border.Class = "TextBoxBorder";
                textBox_laserOffDelay.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_laserOffDelay);
                textBox_laserOffDelay.TextChanged += new EventHandler(textBox_laserOffDelay_TextChanged);
                textBox_laserOffDelay.KeyPress += new KeyPressEventHandler(textBox_laserOffDelay_KeyPress);
            }


            //重复打标次数

            if (laser.repeatCountEnable)
            {
                // The repeat-count row comes last on page 1, and its box takes digits only.
                p = Cal_DisPosition();
                label_RepeatCount.Name = "label_MarkTime";
                label_RepeatCount.Text = DialogResource._54;
                label_RepeatCount.Location = p;
                label_RepeatCount.AutoSize = true;
                label_RepeatCount.Visible = true;
                label_RepeatCount.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel1.Controls.Add(label_RepeatCount);
                p.X = p.X + x_offset;
                textBox_RepeatCount.Name = "textBox_MarkTime";
                textBox_RepeatCount.Location = p;
                textBox_RepeatCount.Size = new Size(73, 21);
                textBox_RepeatCount.Visible = true;
                textBox_RepeatCount.TextAlign = HorizontalAlignment.Center;
                textBox_RepeatCount.Border.Class = "TextBoxBorder";
                textBox_RepeatCount.Border.CornerType = eCornerType.Square;
                tabControlPanel1.Controls.Add(textBox_RepeatCount);
                textBox_RepeatCount.TextChanged += new EventHandler(textBox_RepeatCount_TextChanged);
                textBox_RepeatCount.KeyPress += new KeyPressEventHandler(textBox_RepeatCount_KeyPress);
            }

            #endregion

            // Resetting count makes the next page start again at y = 30; otherwise page 2's rows
            // would continue below page 1's last row.
            count = 0;
            x = 28; y = 30;
        }
        /// <summary>
        /// Fills the emit-time list for a laser name. "MP Laser" gets 8 values (4 to 200), "JPT"
        /// gets 17 (1 to 500), and any other name falls back to the MP list. Items are cleared
        /// first, so repeated calls on the same box do not duplicate entries.
        /// </summary>
        private void AddComboxItemPulse(string laserName)
        {
            comboBoxEx_pulseWidth_MP.Items.Clear();
            int[] mp_iArray = new int[] { 4, 8, 14, 20, 30, 50, 100, 200 };
            //jpt
            int[] jpt_iArray = new int[] { 1, 2, 4, 6, 8, 12, 20, 30, 45, 60, 80, 100, 150, 200, 250, 350, 500 };
            int[] Temp_iArray = mp_iArray;
            switch (laserName)
            {
                case "MP Laser":
                    Temp_iArray = mp_iArray;
                    break;
                case "JPT":
                    Temp_iArray = jpt_iArray;
                    break;
                default:
                    break;
            }

            // Each value becomes a centred ComboItem whose Text is the plain integer, the format
            // the int.Parse readers expect.
            for (int i = 0; i < Temp_iArray.Length; i++)
            {

                DevComponents.Editors.ComboItem cmt = new DevComponents.Editors.ComboItem();
                cmt.Text = Temp_iArray[i].ToString();
                cmt.TextAlignment = StringAlignment.Center;
                comboBoxEx_pulseWidth_MP.Items.Add(cmt);
            }
        }

        /// <summary>
        /// Creates the page-2 controls and adds rows for FPS current, FPK length and FPK delay when
        /// they are enabled. Rows start at the top because New_Page1_Control reset count, and count
        /// is reset again at the end.
        /// </summary>
        private void New_Page2_Control(GlobalManager.Laser laser)//通过参数初始化所有的控件
        {
            //初始化控件
            //这里不能全局变量初始化，窗口会费
            #region 页面2控件
            //激光打标控制参数


            label_FPS_Current = new LabelX();
            label_FPKLength = new LabelX();
            label_FPKDelay = new LabelX();
            //激光打标控制参数
            textBox_FPS_Current = new TextBoxX();

            textBox_FPKLength = new TextBoxX();
            textBox_FPKDelay = new TextBoxX();
            #endregion
            Point p = new Point();
            //激光打标控制参数




            if (laser.FPSCurrentEnable)
            {
                p = Cal_DisPosition();
                label_FPS_Current.Name = "label_FPS_Current";
                // The label shows the allowed current range taken from m_laser; a minimum of 10
                // and a maximum of 30 give the suffix "(10-30A)". m_laser must already refer to
                // the laser being shown.
                label_FPS_Current.Text = DialogResource._59 + "(" + m_laser.m_fMinWorkCurrent.ToString("F0") + "-" + m_laser.m_fMaxWorkCurrent.ToString("F0") + "A)";
                label_FPS_Current.Location = p;
                label_FPS_Current.AutoSize = true;
                label_FPS_Current.Visible = true;
                label_FPS_Current.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel2.Controls.Add(label_FPS_Current);
                p.X = p.X + x_offset;

                textBox_FPS_Current.Name = "textBox_FPS_Current";
                textBox_FPS_Current.Location = p;
                textBox_FPS_Current.Size = new Size(73, 21);
                textBox_FPS_Current.Visible = true;
                textBox_FPS_Current.TextAlign = HorizontalAlignment.Center;
                textBox_FPS_Current.Border.Class = "TextBoxBorder";
                textBox_FPS_Current.Border.CornerType = eCornerType.Square;
                tabControlPanel2.Controls.Add(textBox_FPS_Current);
                textBox_FPS_Current.TextChanged += new EventHandler(textBox_FPS_Current_TextChanged);
                textBox_FPS_Current.KeyPress += new KeyPressEventHandler(textBox_FPS_Current_KeyPress);
            }

            if (laser.FPKLengthEnable)
            {
                p = Cal_DisPosition();
                label_FPKLength.Name = "label_FPKLength";
                label_FPKLength.Text = DialogResource._60;
                label_FPKLength.Location = p;
                label_FPKLength.AutoSize = true;
                label_FPKLength.Visible = true;
                label_FPKLength.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel2.Controls.Add(label_FPKLength);
                p.X = p.X + x_offset;

                textBox_FPKLength.Name = "textBox_FPKLength";
                textBox_FPKLength.Location = p;
                textBox_FPKLength.Size = new Size(73, 21);
                textBox_FPKLength.Visible = true;
                textBox_FPKLength.TextAlign = HorizontalAlignment.Center;
                textBox_FPKLength.Border.Class = "TextBoxBorder";
                textBox_FPKLength.Border.CornerType = eCornerType.Square;
                tabControlPanel2.Controls.Add(textBox_FPKLength);
                textBox_FPKLength.TextChanged += new EventHandler(textBox_FPKLength_TextChanged);
                textBox_FPKLength.KeyPress += new KeyPressEventHandler(textBox_FPKLength_KeyPress);
            }
            if (laser.FPKDelayEnable)
            {
                p = Cal_DisPosition();
                label_FPKDelay.Name = "label_FPKDelay";
                label_FPKDelay.Text = DialogResource._61;
                label_FPKDelay.Location = p;
                label_FPKDelay.AutoSize = true;
                label_FPKDelay.Visible = true;
                label_FPKDelay.BackColor = System.Drawing.Color.Transparent;
                tabControlPanel2.Controls.Add(label_FPKDelay);
                p.X = p.X + x_offset;

                textBox_FPKDelay.Name = "textBox_FPKDelay";
                textBox_FPKDelay.Location = p;
                textBox_FPKDelay.Size = new Size(73, 21);
                textBox_FPKDelay.Visible = true;
                textBox_FPKDelay.TextAlign = HorizontalAlignment.Center;
                textBox_FPKDelay.Border.Class = "TextBoxBorder";
                textBox_FPKDelay.Border.CornerType = eCornerType.Square;
                tabControlPanel2.Controls.Add(textBox_FPKDelay);
                textBox_FPKDelay.TextChanged += new EventHandler(textBox_FPKDelay_TextChanged);
                textBox_FPKDelay.KeyPress += new KeyPressEventHandler(textBox_FPKDelay_KeyPress);
            }

            count = 0;
            x = 28; y = 30;
        }
        /// <summary>
        /// Writes the laser's values into the page-1 boxes of enabled options. Each assignment
        /// fires that box's TextChanged handler, which checks the formatted text and, if it passes,
        /// stores it in m_laser. Most values use F0, so a pulse period of 20.4 is shown as "20",
        /// and 20 is what m_laser then holds.
        /// </summary>
        private void Add_Page1_Control_Value(GlobalManager.Laser laser)//添加相关控件的值
        {
            #region 页面
            //////////////////////////页面控件//////////////////////////////////
            //激光打标控制参数
            if (laser.laserOnDelayEnable)
            {
                textBox_laserOnDelay.Text = laser.laserOnDelayValue.ToString("F0");
            }
            if (laser.laserOffDelayEnable)
            {
                textBox_laserOffDelay.Text = laser.laserOffDelayValue.ToString("F0");
            }
            if (laser.pulsePeriodEnable)
            {
                textBox_pulsePeriod.Text = laser.pulsePeriodValue.ToString("F0");
            }
            // Power keeps one decimal place, unlike the other page-1 values. It is shown in the
            // laser's own unit, without the current/percentage conversion that RefrehUI applies.
            if (laser.powerEnable)
            {
                textBox_power.Text = laser.powerValue.ToString("F1");
            }
            if (laser.MarkSpeedEnable)
            {
                textBox_MarkSpeed.Text = laser.MarkSpeed.ToString("F0");
            }
            if (laser.MarkDelayEnable)
            {
                textBox_MarkDelay.Text = laser.MarkDelay.ToString("F0");
            }
            if (laser.PolyDelayEnable)
            {
                textBox_PolyDelay.Text = laser.PolyDelay.ToString("F0");
            }
            if (laser.JumpDelayEnable)
            {
                textBox_JumpDelay.Text = laser.JumpDelay.ToString("F0");
            }
            if (laser.repeatCountEnable)
            {
                textBox_RepeatCount.Text = laser.RepeatCount.ToString("F0");
            }
            // The combo box is set through its Text; F0 formatting matches the plain integer item
            // texts.
            if (laser.bMP_ModeEnable)
            {
                comboBoxEx_pulseWidth_MP.Text = laser.nEmitTime.ToString("F0");
            }
            if (laser.JumpSpeedEnable)
            {
                textBox_JumpSpeed.Text = laser.JumpSpeed.ToString("F0");

            }
            #endregion
        }
        /// <summary>
        /// Fills the pulse width (whose box lives on page 1) and the three page-2 boxes. Pulse
        /// width uses the default ToString, so it keeps its decimals. Its TextChanged check
        /// compares it with the pulse period already accepted in m_laser.
        /// </summary>
        private void Add_Page2_Control_Value(GlobalManager.Laser laser)//添加相关控件的值
        {
            #region 页面
            //////////////////////////页面控件//////////////////////////////////
            //激光打标控制参数
            if (laser.pulseWidthEnable)
            {
                textBox_pulseWidth.Text = laser.pulseWidthValue.ToString();
            }
            if (laser.FPSCurrentEnable)
            {
                textBox_FPS_Current.Text = laser.FPSCurrentValue.ToString("F0");
            }
            if (laser.FPKLengthEnable)
            {
                textBox_FPKLength.Text = laser.FPKLengthValue.ToString("F0");
            }
            if (laser.FPKDelayEnable)
            {
                textBox_FPKDelay.Text = laser.FPKDelayValue.ToString("F0");
            }

            #endregion
        }
        private void Clear_Page1_Control()
        {
            // This local count hides the row-counter field, so clearing a page leaves the layout
            // counter unchanged.
            int count = tabControlPanel1.Controls.Count;
            // Walks from the end, because Remove shifts later items down and a forward walk with a
            // fixed index would skip controls. Each removed control is disposed, so the field that
            // referred to it must be replaced before reuse.
            for (int i = count - 1; i >= 0; i--)
            {
                Control tb = tabControlPanel1.Controls[i];
                tabControlPanel1.Controls.Remove(tb);
                tb.Dispose();
                tb = null;
            }
        }
        /// <summary>
        /// Same removal for page 2.
        /// </summary>
        private void Clear_Page2_Control()
        {
            int count = tabControlPanel2.Controls.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                Control tb = tabControlPanel2.Controls[i];
                tabControlPanel2.Controls.Remove(tb);
                tb.Dispose();
                tb = null;
            }
        }




        #region 获取界面值写入结构
        private void Get_TextBox_Value()
        {
            #region 页面
            //////////////////////////页面控件//////////////////////////////////
            //激光打标控制参数
            if (m_laser.laserOnDelayEnable)
            {
                m_laser.laserOnDelayValue = (float)System.Convert.ToDouble(textBox_laserOnDelay.Text);
            }
            if (m_laser.laserOffDelayEnable)
            {
                m_laser.laserOffDelayValue = (float)System.Convert.ToDouble(textBox_laserOffDelay.Text);
            }
            if (m_laser.pulsePeriodEnable)
            {
                m_laser.pulsePeriodValue = (float)System.Convert.ToDouble(textBox_pulsePeriod.Text);
            }
            if (m_laser.powerEnable)
            {
                m_laser.powerValue = (float)System.Convert.ToDouble(textBox_power.Text);
            }
            if (m_laser.MarkSpeedEnable)
            {
                m_laser.MarkSpeed = (float)System.Convert.ToDouble(textBox_MarkSpeed.Text);
            }
            if (m_laser.MarkDelayEnable)
            {
                m_laser.MarkDelay = (float)System.Convert.ToDouble(textBox_MarkDelay.Text);
            }
            if (m_laser.PolyDelayEnable)
            {
                m_laser.PolyDelay = (float)System.Convert.ToDouble(textBox_PolyDelay.Text);
            }
            if (m_laser.JumpDelayEnable)
            {
                m_laser.JumpDelay = (float)System.Convert.ToDouble(textBox_JumpDelay.Text);
            }
            if (m_laser.bMP_ModeEnable)
            {
                // Emit time is parsed as an integer from the combo text, so it depends on the item
                // texts added by AddComboxItemPulse.
                m_laser.nEmitTime = System.Convert.ToInt32(comboBoxEx_pulseWidth_MP.Text);
            }
            if (m_laser.repeatCountEnable)
            {
                m_laser.RepeatCount = (float)System.Convert.ToDouble(textBox_RepeatCount.Text);
            }
            if (m_laser.JumpSpeedEnable)
            {
                m_laser.JumpSpeed = (float)System.Convert.ToDouble(textBox_JumpSpeed.Text);
            }

            #endregion
            #region 页面2
            //////////////////////////页面控件//////////////////////////////////
            //激光打标控制参数
            if (m_laser.pulseWidthEnable)
            {
                m_laser.pulseWidthValue = (float)System.Convert.ToDouble(textBox_pulseWidth.Text);
            }
            if (m_laser.FPKLengthEnable)
            {
                m_laser.FPKLengthValue = (float)System.Convert.ToDouble(textBox_FPKLength.Text);
            }
            if (m_laser.FPKDelayEnable)
            {
                m_laser.FPKDelayValue = (float)System.Convert.ToDouble(textBox_FPKDelay.Text);
            }
            if (m_laser.FPSCurrentEnable)
            {
                m_laser.FPSCurrentValue = (float)System.Convert.ToDouble(textBox_FPS_Current.Text);
            }
            #endregion
        }
        /// <summary>
        /// Maps m_laser into m_para.m_LaserPropritesStruct, converting units back to the ones the
        /// record stores. Every member is copied regardless of the enable flags, so disabled
        /// options pass through whatever m_laser already held.
        /// </summary>
        private void Get_parameter()
        {
            // Delays, FPK values, pulse width and FPS current are copied without conversion.
            m_para.m_LaserPropritesStruct.m_laserOnDelay = m_laser.laserOnDelayValue;
            m_para.m_LaserPropritesStruct.m_laserOffDelay = m_laser.laserOffDelayValue;
            m_para.m_LaserPropritesStruct.m_FPKLength = m_laser.FPKLengthValue;
            m_para.m_LaserPropritesStruct.m_FPKDelay = m_laser.FPKDelayValue;
            m_para.m_LaserPropritesStruct.m_PulseWidth = m_laser.pulseWidthValue;
            m_para.m_LaserPropritesStruct.m_FPSCurrent = m_laser.FPSCurrentValue;
            m_para.m_LaserPropritesStruct.m_pulseWidthEnable = m_laser.pulseWidthEnable;
            // A frequency entry is turned back into a period in microseconds. 20 gives 1 / 20 =
            // 0.05, then / 1000 = 0.00005, then × 1000000 = 50, which reverses RefrehUI's display
            // step. A zero entry yields infinity rather than an exception, since the division is
            // floating point.
            if (m_laser.pulsePeriodUint == "us")
            {
                m_para.m_LaserPropritesStruct.m_PulsePeriod = m_laser.pulsePeriodValue;
            }
            else
            {
                m_para.m_LaserPropritesStruct.m_PulsePeriod = ((float)(1 / m_laser.pulsePeriodValue / 1000)) * 1000000;
            }

            // A current entry is turned back into a percentage of m_fMaxWorkCurrent: 15 A with a
            // maximum of 30 gives 15 / 30 × 100 = 50.
            if (m_laser.m_laserParameter.m_power._uint == "%")
            {
                m_para.m_LaserPropritesStruct.m_power = m_laser.powerValue;
            }
            else
            {
                //转换为百分比
                m_para.m_LaserPropritesStruct.m_power = (m_laser.powerValue / ((float)m_laser.m_fMaxWorkCurrent)) * 100;
            }

            // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
            // neighbour, so 2.5 becomes 2 and 3.5 becomes 4. The speed and delay conversions below
            // round the same way.
            m_para.m_LaserPropritesStruct.m_repeatCount = System.Convert.ToInt32(m_laser.RepeatCount);//赋值

            m_para.m_LaserPropritesStruct.bMP_ModeEnable = m_laser.bMP_ModeEnable;
            m_para.m_LaserPropritesStruct.m_nEmitTime = m_laser.nEmitTime;
            // nBump comes from m_laser and replaces the value SetParameter copied.
            m_para.m_LaserPropritesStruct.m_nBump = m_laser.nBump;
            m_para.m_LaserPropritesStruct.m_markSpeed = System.Convert.ToInt32(m_laser.MarkSpeed);
            m_para.m_LaserPropritesStruct.m_jumpDelay = System.Convert.ToInt32(m_laser.JumpDelay);
            m_para.m_LaserPropritesStruct.m_markDelay = System.Convert.ToInt32(m_laser.MarkDelay);
            m_para.m_LaserPropritesStruct.m_polyDelay = System.Convert.ToInt32(m_laser.PolyDelay);
            m_para.m_LaserPropritesStruct.m_jumpSpeed = System.Convert.ToInt32(m_laser.JumpSpeed);
        }

        /// <summary>
        /// Returns the live model itself, so later edits in the boxes keep changing the object the
        /// caller holds.
        /// </summary>
        public GlobalManager.Laser Get_laser()
        {
            return m_laser;
        }
        #endregion
        #region 输入限制TextChanged事件
        private void textBox_JumpSpeed_TextChanged(object sender, EventArgs e)
        {
            // Length is tested first, so the character index checks never run on an empty string.
            if (textBox_JumpSpeed.Text.Length == 0 || textBox_JumpSpeed.Text[textBox_JumpSpeed.Text.Length - 1].Equals('.') || textBox_JumpSpeed.Text[0].Equals('.'))
            {
                errorProvider1.SetError(textBox_JumpSpeed, "Input not valid...");
            }
            //大于-127~127之间
            else if (textBox_JumpSpeed.Text[0].Equals('-') && textBox_JumpSpeed.Text.Length == 1)
            {
                errorProvider1.SetError(textBox_JumpSpeed, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_JumpSpeed.Text);
                if (data < -327000 || data > 327000)
                {
                    errorProvider1.SetError(textBox_JumpSpeed, "value should be greater than or equal to 0 and less than or equals to 127000...");
                }
                else
                {
                    // Passing null clears the mark, which is what Error_Sta tests for. While a
                    // mark is shown, m_laser keeps the last accepted value.
                    errorProvider1.SetError(textBox_JumpSpeed, null);
                    m_laser.JumpSpeed = (float)System.Convert.ToDouble(textBox_JumpSpeed.Text);
                }
            }
        }

        /// <summary>
        /// JumpSpeed值输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_JumpSpeed_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters typed characters for a signed decimal number: an optional leading minus,
            // digits, a single point with at most two characters after it when placed, and at most
            // four digits typed after the point. Setting e.Handled to true drops the key;
            // returning while it is false lets the key through.
            int count = 0;
            count = textBox_JumpSpeed.Text.Length;
            // Once the text is eight characters or longer, only Backspace passes, even when a
            // selection would be replaced.
            if (count > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            //只能输入数字和小数点和后退键
            if (textBox_JumpSpeed.Text.Length - textBox_JumpSpeed.SelectedText.Length == 0 || (textBox_JumpSpeed.SelectionStart == 0 && textBox_JumpSpeed.Text[0] != '-'))
            {
                // A minus is let through only as the first character. That means typing into an
                // empty or fully selected box, or typing with the caret at the start when the text
                // does not already begin with a minus.
                if (e.KeyChar == '-')
                {
                    return;
                }
            }
            // Nothing but Backspace may be typed in front of an existing leading minus, so "-5"
            // cannot become "3-5".
            if (textBox_JumpSpeed.SelectionStart == 0 && textBox_JumpSpeed.SelectedText.Length == 0 &&
                textBox_JumpSpeed.Text.Length > 0 && textBox_JumpSpeed.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
            // Digits, the point and Backspace go on to the decimal checks. Anything else,
            // including a minus in the middle, reaches the else branch and is dropped.
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int decimalNum = 0;
                int pointIndex = -1;
                bool jump = false;
                // Scans the current text once. jump becomes true at the point, and digits after it
                // are counted in decimalNum. Counting is skipped for Backspace and the point, so
                // those keys never trip the four-digit limit.
                for (int i = 0; i < textBox_JumpSpeed.Text.Length; i++)
                {
                    if (textBox_JumpSpeed.Text[i] == '.')
                    {
                        pointNum++;
                        jump = true;
                        pointIndex = i;
                    }
                    if (jump)
                    {
                        if (char.IsNumber(textBox_JumpSpeed.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    // A second point is refused unless the selection being replaced contains the
                    // existing point.
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_JumpSpeed.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    // A new point must leave at most two characters to its right. With "12345" and
                    // the caret after "123", 5 − 3 − 0 = 2, so "123.45" is allowed; with the caret
                    // after "12", 3 remain and the key is dropped. In an empty box the loop does
                    // not run, so a point is accepted, and TextChanged then flags the leading
                    // point.
                    if (jump == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_JumpSpeed.Text.Length - textBox_JumpSpeed.SelectionStart - textBox_JumpSpeed.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    // After four decimal digits, more digits typed after the point with nothing
                    // selected are refused. In "1.2345" with the caret at the end, digits are
                    // blocked, while typing before the point still works.
                    if (decimalNum == 4)
                    {
                        if (textBox_JumpSpeed.SelectionStart > textBox_JumpSpeed.Text.IndexOf('.') && textBox_JumpSpeed.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        //重复打标次数输入限制
        private void textBox_RepeatCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Repeat count takes digits and Backspace only. With six or more characters present, a
            // digit is accepted only when it replaces a selection, so typing stops at six digits.
            int count = 0;
            //只能输入数字和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                count = textBox_RepeatCount.Text.Length;
                if (count > 5)
                {
                    if (e.KeyChar != (char)Keys.Back && textBox_RepeatCount.SelectedText.Length == 0)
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
        /// <summary>
        /// An empty box is flagged; otherwise the number must lie between 0 and 1000000000. Typing
        /// is capped at six digits, so only text written from code can reach the upper bound.
        /// Accepted text is stored with int.Parse, which relies on KeyPress having kept the text to
        /// digits.
        /// </summary>
        private void textBox_RepeatCount_TextChanged(object sender, EventArgs e)
        {
            if (textBox_RepeatCount.Text.Length == 0)
            {
                errorProvider1.SetError(textBox_RepeatCount, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_RepeatCount.Text);
                if (data < 0 || data > 1000000000)
                {
                    errorProvider1.SetError(textBox_RepeatCount, "value should be greater than or equal to 0 and less than or equals to 999999999...");
                }
                else
                {
                    m_laser.RepeatCount = int.Parse(textBox_RepeatCount.Text);
                    errorProvider1.SetError(textBox_RepeatCount, null);
                }
            }
        }



        /// <summary>
        /// Writes the chosen emit time straight into m_laser. No error mark is set, because the
        /// list offers only integer items.
        /// </summary>
        private void comboBoxEx_pulseWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_laser.nEmitTime = int.Parse(comboBoxEx_pulseWidth_MP.Text);
        }
        private void textBox_EmitTime_TextChanged(object sender, EventArgs e)
        {
            if (textBox_EmitTime.Text.Length == 0)
            {
                errorProvider1.SetError(textBox_EmitTime, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_EmitTime.Text);
                if (data < 1 || data > 200)
                {
                    errorProvider1.SetError(textBox_EmitTime, "value should be greater than or equal to 1 and less than or equals to 200...");
                }
                else
                {
                    errorProvider1.SetError(textBox_EmitTime, null);
                    m_laser.nEmitTime = int.Parse(textBox_EmitTime.Text);
                }
            }
        }

        //cga模式脉宽 输入限制
        private void textBox_EmitTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int count = 0;
            //只能输入数字和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                count = textBox_EmitTime.Text.Length;
                if (count > 7)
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

        //Jump Delay 输入限制
        private void textBoxJumpDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digits-only, six-character rule as the repeat count box.
            int count = 0;
            //只能输入数字和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                count = textBox_JumpDelay.Text.Length;
                if (count > 5)
                {
                    if (e.KeyChar != (char)Keys.Back && textBox_JumpDelay.SelectedText.Length == 0)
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
        /// <summary>
        /// Accepts a delay from 0 to 100000 and stores it as an integer. Typing allows six digits,
        /// so values above 100000, such as 150000, are the ones that get flagged.
        /// </summary>
        private void textBoxJumpDelay_TextChanged(object sender, EventArgs e)
        {
            if (textBox_JumpDelay.Text.Length == 0)
            {
                errorProvider1.SetError(textBox_JumpDelay, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_JumpDelay.Text);
                if (data < 0 || data > 100000)
                {
                    errorProvider1.SetError(textBox_JumpDelay, "value should be greater than or equal to 0 and less than or equals to 100000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_JumpDelay, null);
                    m_laser.JumpDelay = int.Parse(textBox_JumpDelay.Text);
                }
            }
        }

        //MarkDelay 输入限制
        private void textBoxMarkDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digits-only, six-character rule as the repeat count box.
            int count = 0;
            //只能输入数字和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                count = textBox_MarkDelay.Text.Length;
                if (count > 5)
                {
                    if (e.KeyChar != (char)Keys.Back && textBox_MarkDelay.SelectedText.Length == 0)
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
        /// <summary>
        /// Same 0–100000 check and integer store as the jump delay box.
        /// </summary>
        private void textBoxMarkDelay_TextChanged(object sender, EventArgs e)
        {
            if (textBox_MarkDelay.Text.Length == 0)
            {
                errorProvider1.SetError(textBox_MarkDelay, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_MarkDelay.Text);
                if (data < 0 || data > 100000)
                {
                    errorProvider1.SetError(textBox_MarkDelay, "value should be greater than or equal to 0 and less than or equals to 100000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_MarkDelay, null);
                    m_laser.MarkDelay = int.Parse(textBox_MarkDelay.Text);
                }
            }
        }
        //textBoxPolyDelay 输入限制
        private void textBoxPolyDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digits-only, six-character rule as the repeat count box.
            int count = 0;
            //只能输入数字和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                count = textBox_PolyDelay.Text.Length;
                if (count > 5)
                {
                    if (e.KeyChar != (char)Keys.Back && textBox_PolyDelay.SelectedText.Length == 0)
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
        /// <summary>
        /// Same 0–100000 check and integer store as the jump delay box.
        /// </summary>
        private void textBoxPolyDelay_TextChanged(object sender, EventArgs e)
        {
            if (textBox_PolyDelay.Text.Length == 0)
            {
                errorProvider1.SetError(textBox_PolyDelay, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_PolyDelay.Text);
                if (data < 0 || data > 100000)
                {
                    errorProvider1.SetError(textBox_PolyDelay, "value should be greater than or equal to 0 and less than or equals to 100000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_PolyDelay, null);
                    m_laser.PolyDelay = int.Parse(textBox_PolyDelay.Text);
                }
            }
        }
        //MarkSpeed 输入限制
        private void textBox_MarkSpeed_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digits-only, six-character rule as the repeat count box.
            int count = 0;
            //只能输入数字和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                count = textBox_MarkSpeed.Text.Length;
                if (count > 5)
                {
                    if (e.KeyChar != (char)Keys.Back && textBox_MarkSpeed.SelectedText.Length == 0)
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
        /// <summary>
        /// Mark speed is accepted from 0 to 100001 inclusive and stored as an integer. With six
        /// typed digits allowed, 100002 through 999999 are flagged.
        /// </summary>
        private void textBox_MarkSpeed_TextChanged(object sender, EventArgs e)
        {
            if (textBox_MarkSpeed.Text.Length == 0)
            {
                errorProvider1.SetError(textBox_MarkSpeed, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_MarkSpeed.Text);
                if (data < 0 || data > 100001)
                {
                    errorProvider1.SetError(textBox_MarkSpeed, "打标速度应小于100000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_MarkSpeed, null);
                    m_laser.MarkSpeed = int.Parse(textBox_MarkSpeed.Text);
                }
            }
        }
        //Q电流
        private void textBox_FPS_Current_TextChanged(object sender, EventArgs e)
        {
            // Checks the FPS current against the laser's work-current range, m_fMinWorkCurrent to
            // m_fMaxWorkCurrent inclusive, which is the same range the page-2 label shows. Text
            // with a leading or trailing point is flagged before parsing.
            if (textBox_FPS_Current.Text.Length == 0 || textBox_FPS_Current.Text[textBox_FPS_Current.Text.Length - 1].Equals('.') || textBox_FPS_Current.Text[0].Equals('.'))
            {
                errorProvider1.SetError(textBox_FPS_Current, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_FPS_Current.Text);
                if (data < m_laser.m_fMinWorkCurrent || data > m_laser.m_fMaxWorkCurrent)
                {
                    errorProvider1.SetError(textBox_FPS_Current, "value should be greater than or equal to" + m_laser.m_fMinWorkCurrent.ToString("F0") + "and less than or equals to" + m_laser.m_fMaxWorkCurrent.ToString("F0") + "...");
                }
                else
                {
                    errorProvider1.SetError(textBox_FPS_Current, null);
                    m_laser.FPSCurrentValue = (float)System.Convert.ToDouble(textBox_FPS_Current.Text);
                }
            }
        }

        /// <summary>
        /// Q电流值输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_FPS_Current_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same unsigned decimal filter as the power box: at most eight characters by typing
            // unless a selection is replaced, one point, at most four digits typed after it, and
            // no minus.
            int count = 0;

            count = textBox_FPS_Current.Text.Length;
            if (count > 7)
            {
                if (e.KeyChar != (char)Keys.Back && textBox_FPS_Current.SelectedText.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            //只能输入数字和小数点和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int decimalNum = 0;
                int pointIndex = -1;
                bool jump = false;
                for (int i = 0; i < textBox_FPS_Current.Text.Length; i++)
                {
                    if (textBox_FPS_Current.Text[i] == '.')
                    {
                        pointNum++;
                        jump = true;
                        pointIndex = i;
                    }
                    if (jump)
                    {
                        if (char.IsNumber(textBox_FPS_Current.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPS_Current.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (jump == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPS_Current.Text.Length - textBox_FPS_Current.SelectionStart - textBox_FPS_Current.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_FPS_Current.SelectionStart > textBox_FPS_Current.Text.IndexOf('.') && textBox_FPS_Current.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        //FPK Delay
        private void textBox_FPKDelay_TextChanged(object sender, EventArgs e)
        {
            // Signed FPK delay check. The upper limit follows the laser-on delay in m_laser: with
            // laserOnDelayValue 80, the largest accepted value is 320 + 80 = 400, and the lower
            // limit is -127000. Changing the laser-on delay afterwards does not re-check this box.
            if (textBox_FPKDelay.Text.Length == 0 || textBox_FPKDelay.Text[textBox_FPKDelay.Text.Length - 1].Equals('.') || textBox_FPKDelay.Text[0].Equals('.'))
            {
                errorProvider1.SetError(textBox_FPKDelay, "Input not valid...");
            }
            //大于-127~127之间
            else if (textBox_FPKDelay.Text[0].Equals('-') && textBox_FPKDelay.Text.Length == 1)
            {
                errorProvider1.SetError(textBox_FPKDelay, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_FPKDelay.Text);
                if (data < -127000 || data > 320 + m_laser.laserOnDelayValue)
                {
                    errorProvider1.SetError(textBox_FPKDelay, "value should be greater than or equal to 0 and less than or equals to" + (320 + m_laser.laserOnDelayValue).ToString("F0") + "...");
                }
                else
                {
                    errorProvider1.SetError(textBox_FPKDelay, null);
                    m_laser.FPKDelayValue = (float)System.Convert.ToDouble(textBox_FPKDelay.Text);
                }
            }
        }

        /// <summary>
        /// FPKDelay值输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_FPKDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same signed decimal filter as the jump speed box, including the eight-character
            // limit that ignores any selection.
            int count = 0;
            count = textBox_FPKDelay.Text.Length;
            if (count > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            //只能输入数字和小数点和后退键
            if (textBox_FPKDelay.Text.Length - textBox_FPKDelay.SelectedText.Length == 0 || (textBox_FPKDelay.SelectionStart == 0 && textBox_FPKDelay.Text[0] != '-'))
            {
                if (e.KeyChar == '-')
                {
                    return;
                }
            }
            if (textBox_FPKDelay.SelectionStart == 0 && textBox_FPKDelay.SelectedText.Length == 0 &&
                textBox_FPKDelay.Text.Length > 0 && textBox_FPKDelay.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int decimalNum = 0;
                int pointIndex = -1;
                bool jump = false;
                for (int i = 0; i < textBox_FPKDelay.Text.Length; i++)
                {
                    if (textBox_FPKDelay.Text[i] == '.')
                    {
                        pointNum++;
                        jump = true;
                        pointIndex = i;
                    }
                    if (jump)
                    {
                        if (char.IsNumber(textBox_FPKDelay.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPKDelay.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (jump == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPKDelay.Text.Length - textBox_FPKDelay.SelectionStart - textBox_FPKDelay.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_FPKDelay.SelectionStart > textBox_FPKDelay.Text.IndexOf('.') && textBox_FPKDelay.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// FPK length is accepted from 0 to 200 inclusive. Text with a leading or trailing point is
        /// flagged first.
        /// </summary>
        private void textBox_FPKLength_TextChanged(object sender, EventArgs e)
        {
            if (textBox_FPKLength.Text.Length == 0 || textBox_FPKLength.Text[textBox_FPKLength.Text.Length - 1].Equals('.') || textBox_FPKLength.Text[0].Equals('.'))
            {
                errorProvider1.SetError(textBox_FPKLength, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_FPKLength.Text);
                if (data < 0 || data > 200)
                {
                    errorProvider1.SetError(textBox_FPKLength, "value should be greater than or equal to 0 and less than or equals to 200...");
                }
                else
                {
                    errorProvider1.SetError(textBox_FPKLength, null);
                    m_laser.FPKLengthValue = (float)System.Convert.ToDouble(textBox_FPKLength.Text);
                }
            }
        }

        /// <summary>
        /// FPKLength值输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_FPKLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unsigned decimal filter like the power box, except that once eight characters are
            // present only Backspace passes, even over a selection.
            int count = 0;

            count = textBox_FPKLength.Text.Length;
            if (count > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            //只能输入数字和小数点和后退键

            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int decimalNum = 0;
                int pointIndex = -1;
                bool jump = false;
                for (int i = 0; i < textBox_FPKLength.Text.Length; i++)
                {
                    if (textBox_FPKLength.Text[i] == '.')
                    {
                        pointNum++;
                        jump = true;
                        pointIndex = i;
                    }
                    if (jump)
                    {
                        if (char.IsNumber(textBox_FPKLength.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPKLength.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (jump == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPKLength.Text.Length - textBox_FPKLength.SelectionStart - textBox_FPKLength.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_FPKLength.SelectionStart > textBox_FPKLength.Text.IndexOf('.') && textBox_FPKLength.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        //power
        private void textBox_power_TextChanged(object sender, EventArgs e)
        {
            // The accepted power range depends on the laser's power unit: 0–100 for "%", otherwise
            // the work-current range. Accepted text is stored in m_laser in that same unit, and
            // Get_parameter converts a current back to a percentage.
            if (textBox_power.Text.Length == 0 || textBox_power.Text[textBox_power.Text.Length - 1].Equals('.') || textBox_power.Text[0].Equals('.'))
            {
                errorProvider1.SetError(textBox_power, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_power.Text);
                if (m_laser.m_laserParameter.m_power._uint == "%")//百分比
                {
                    if (data < 0 || data > 100)
                    {
                        errorProvider1.SetError(textBox_power, "value should be greater than or equal to 0 and less than or equals to 100...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBox_power, null);
                        m_laser.powerValue = (float)System.Convert.ToDouble(textBox_power.Text);
                    }
                }
                else
                {
                    if (data < m_laser.m_fMinWorkCurrent || data > m_laser.m_fMaxWorkCurrent)
                    {
                        errorProvider1.SetError(textBox_power, "value should be greater than or equal to" + m_laser.m_fMinWorkCurrent.ToString() + "and less than or equals to" + m_laser.m_fMaxWorkCurrent.ToString() + "...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBox_power, null);
                        m_laser.powerValue = (float)System.Convert.ToDouble(textBox_power.Text);
                    }
                }
            }
        }

        /// <summary>
        /// 激光能量值输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_power_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unsigned decimal filter: digits, one point and Backspace only, with at most four
            // digits typed after the point. Once eight or more characters are present, a key
            // passes only if it is Backspace or replaces a selection.
            int count = 0;
            count = textBox_power.Text.Length;
            if (count > 7)
            {
                if (e.KeyChar != (char)Keys.Back && textBox_power.SelectedText.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            //只能输入数字和小数点和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int decimalNum = 0;
                int pointIndex = -1;
                bool jump = false;
                for (int i = 0; i < textBox_power.Text.Length; i++)
                {
                    if (textBox_power.Text[i] == '.')
                    {
                        pointNum++;
                        jump = true;
                        pointIndex = i;
                    }
                    if (jump)
                    {
                        if (char.IsNumber(textBox_power.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_power.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (jump == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_power.Text.Length - textBox_power.SelectionStart - textBox_power.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_power.SelectionStart > textBox_power.Text.IndexOf('.') && textBox_power.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        //Q脉宽
        private void textBox_pulseWidth_TextChanged(object sender, EventArgs e)
        {
            // Pulse width is checked against the pulse period already in m_laser, so the two boxes
            // constrain each other. Empty text and a leading or trailing point are flagged before
            // parsing.
            if (textBox_pulseWidth.Text.Length == 0 || textBox_pulseWidth.Text[textBox_pulseWidth.Text.Length - 1].Equals('.') || textBox_pulseWidth.Text[0].Equals('.'))
            {
                errorProvider1.SetError(textBox_pulseWidth, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_pulseWidth.Text);

                // With the period in microseconds, the width must be above 0 and no more than the
                // period. With a 50 µs period, 60 is flagged and 50 is accepted.
                if (m_laser.pulsePeriodUint == "us") //微秒
                {
                    if (data <= 0 || data > m_laser.pulsePeriodValue)
                    {
                        //Q脉宽和频率关联
                        errorProvider1.SetError(textBox_pulseWidth, "value should be greater than or equal to 0and less than or equals to " + m_laser.pulsePeriodValue.ToString("F0") + "...");
                    }
                    else
                    {
                        // An accepted width also clears the period box's mark, since that mark may
                        // have come from the width/period relation.
                        errorProvider1.SetError(textBox_pulseWidth, string.Empty);
                        errorProvider1.SetError(textBox_pulsePeriod, string.Empty);
                        m_laser.pulseWidthValue = (float)System.Convert.ToDouble(textBox_pulseWidth.Text);
                    }
                }
                else
                {
                    // For the "MP Laser" name, the period relation is not applied; only the
                    // 0–127000 range is checked.
                    if (m_laser.laserName == "MP Laser")
                    {
                        if (data < 0 || data > 127000)
                        {
                            errorProvider1.SetError(textBox_pulseWidth, "value should be greater than or equal to 0 and less than or equals to 127000...");
                        }
                        else
                        {
                            errorProvider1.SetError(textBox_pulseWidth, null);
                            m_laser.pulseWidthValue = (float)System.Convert.ToDouble(textBox_pulseWidth.Text);
                        }
                    }
                    else
                    {
                        //Q脉宽和频率关联
                        float m_lFrequency = (float)(1 / m_laser.pulsePeriodValue / 1000) * 1000000;
                        // For a frequency entry, the period is derived as (1 / f / 1000) ×
                        // 1000000. A frequency of 20 gives 50, so the width must be above 0 and at
                        // most 50.
                        if (data <= 0 || data > m_lFrequency)
                        {
                            errorProvider1.SetError(textBox_pulseWidth, "value should be greater than or equal to 0and less than or equals to" + m_lFrequency.ToString("F0") + "...");
                        }
                        else
                        {
                            errorProvider1.SetError(textBox_pulseWidth, string.Empty);
                            errorProvider1.SetError(textBox_pulsePeriod, string.Empty);
                            m_laser.pulseWidthValue = (float)System.Convert.ToDouble(textBox_pulseWidth.Text);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Q脉宽输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_pulseWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unsigned decimal filter like the power box, except that with eight characters
            // present only Backspace passes, even over a selection.
            int count = 0;
            //只能输入数字和小数点和后退键
            count = textBox_pulseWidth.Text.Length;
            if (count > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int decimalNum = 0;
                int pointIndex = -1;
                bool jump = false;
                for (int i = 0; i < textBox_pulseWidth.Text.Length; i++)
                {
                    if (textBox_pulseWidth.Text[i] == '.')
                    {
                        pointNum++;
                        jump = true;
                        pointIndex = i;
                    }
                    if (jump)
                    {
                        if (char.IsNumber(textBox_pulseWidth.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_pulseWidth.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (jump == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_pulseWidth.Text.Length - textBox_pulseWidth.SelectionStart - textBox_pulseWidth.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_pulseWidth.SelectionStart > textBox_pulseWidth.Text.IndexOf('.') && textBox_pulseWidth.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }

        }
        /// <summary>
        /// Q频率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_pulsePeriod_TextChanged(object sender, EventArgs e)
        {
            // Checks the pulse period in whichever unit the laser uses, including its relation to
            // the pulse width when pulse width is enabled. An accepted value clears both the
            // period and width marks and is stored in m_laser.
            if (textBox_pulsePeriod.Text.Length == 0 || textBox_pulsePeriod.Text[textBox_pulsePeriod.Text.Length - 1].Equals('.') || textBox_pulsePeriod.Text[0].Equals('.'))
            {
                errorProvider1.SetError(textBox_pulsePeriod, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_pulsePeriod.Text);
                if (m_laser.pulsePeriodUint != "us") //频率khz
                {
                    //Q频率和脉宽关联
                    float pulsePeriodTemp = ((float)(1 / (m_laser.pulseWidthValue / 1000000))) / 1000;
                    // For a frequency entry, the highest frequency whose period still fits the
                    // width is (1 / (width / 1000000)) / 1000, so a width of 10 allows at most
                    // 100. With a width of 0, this limit becomes infinite and only the
                    // m_fMinFrequency–m_fMaxFrequency range applies.
                    if (data > pulsePeriodTemp && m_laser.pulseWidthEnable == true)
                    {
                        errorProvider1.SetError(textBox_pulsePeriod, "应小等于" + pulsePeriodTemp.ToString("F0"));
                    }
                    else if (data < m_laser.m_fMinFrequency || data > m_laser.m_fMaxFrequency)
                    {
                        errorProvider1.SetError(textBox_pulsePeriod, "应大于" + m_laser.m_fMinFrequency.ToString("F0") + "且小等于" + m_laser.m_fMaxFrequency.ToString("F0"));
                    }
                    else
                    {
                        // The width mark is cleared too, because the newly accepted period no
                        // longer conflicts with the width in m_laser.
                        errorProvider1.SetError(textBox_pulseWidth, string.Empty);
                        errorProvider1.SetError(textBox_pulsePeriod, string.Empty);
                        m_laser.pulsePeriodValue = (float)System.Convert.ToDouble(textBox_pulsePeriod.Text);
                    }
                }
                else
                {
                    //上限频率
                    float m_lFMinFrequency = (float)(1 / m_laser.m_fMinFrequency / 1000) * 1000000;
                    //下限频率
                    float m_lFMaxFrequency = (float)(1 / m_laser.m_fMaxFrequency / 1000) * 1000000;

                    //Q频率和脉宽关联
                    if (data < m_laser.pulseWidthValue && m_laser.pulseWidthEnable == true)
                    {
                        // For a microsecond entry, the period may not be shorter than an enabled
                        // pulse width; a width of 10 rejects a period of 8.
                        errorProvider1.SetError(textBox_pulsePeriod, "value should be greater than or equal to" + m_laser.pulseWidthValue.ToString("F0"));
                    }
                    else if (data < m_lFMaxFrequency || data > m_lFMinFrequency)
                    {
                        // The period limits come from the frequency limits. m_lFMaxFrequency,
                        // derived from the maximum frequency, is the shortest period, and
                        // m_lFMinFrequency, derived from the minimum, is the longest. With
                        // frequency limits of 20 and 200, periods from 5 to 50 are accepted.
                        errorProvider1.SetError(textBox_pulsePeriod, "value should be greater than or equal to" + m_lFMaxFrequency.ToString("F0") + "and less than or equals to" + m_lFMinFrequency.ToString("F0"));
                    }
                    else
                    {
                        errorProvider1.SetError(textBox_pulseWidth, string.Empty);
                        errorProvider1.SetError(textBox_pulsePeriod, string.Empty);
                        m_laser.pulsePeriodValue = (float)System.Convert.ToDouble(textBox_pulsePeriod.Text);
                    }
                }
            }
        }

        /// <summary>
        /// 频率输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_pulsePeriod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unsigned decimal filter like the power box: at most eight characters unless
            // replacing a selection, one point, and at most four digits typed after it.
            int count = 0;
            //只能输入数字和小数点和后退键
            count = textBox_pulsePeriod.Text.Length;
            if (count > 7)
            {
                if (e.KeyChar != (char)Keys.Back && textBox_pulsePeriod.SelectedText.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int decimalNum = 0;
                int pointIndex = -1;
                bool jump = false;
                for (int i = 0; i < textBox_pulsePeriod.Text.Length; i++)
                {
                    if (textBox_pulsePeriod.Text[i] == '.')
                    {
                        pointNum++;
                        jump = true;
                        pointIndex = i;
                    }
                    if (jump)
                    {
                        if (char.IsNumber(textBox_pulsePeriod.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_pulsePeriod.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (jump == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_pulsePeriod.Text.Length - textBox_pulsePeriod.SelectionStart - textBox_pulsePeriod.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_pulsePeriod.SelectionStart > textBox_pulsePeriod.Text.IndexOf('.') && textBox_pulsePeriod.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Signed laser-off delay. Empty text, a leading or trailing point and a lone minus are
        /// flagged; parsed values from -127000 to 127000 are accepted and stored in m_laser.
        /// </summary>
        private void textBox_laserOffDelay_TextChanged(object sender, EventArgs e)
        {
            if (textBox_laserOffDelay.Text.Length == 0 || textBox_laserOffDelay.Text[textBox_laserOffDelay.Text.Length - 1].Equals('.') || textBox_laserOffDelay.Text[0].Equals('.'))
            {
                errorProvider1.SetError(textBox_laserOffDelay, "Input not valid...");
            }
            else if (textBox_laserOffDelay.Text[0].Equals('-') && textBox_laserOffDelay.Text.Length == 1)
            {
                errorProvider1.SetError(textBox_laserOffDelay, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_laserOffDelay.Text);
                if (data < -127000 || data > 127000)
                {
                    errorProvider1.SetError(textBox_laserOffDelay, "value should be greater than or equal to 0 and less than or equals to 127000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_laserOffDelay, null);
                    m_laser.laserOffDelayValue = (float)System.Convert.ToDouble(textBox_laserOffDelay.Text);
                }
            }
        }

        /// <summary>
        /// laser关闭延时输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_laserOffDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Signed decimal filter like the jump speed box, except that at the eight-character
            // limit a key may still replace a selection.
            int count = 0;
            count = textBox_laserOffDelay.Text.Length;

            if (count > 7)
            {
                if (e.KeyChar != (char)Keys.Back && textBox_laserOffDelay.SelectedText.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            // Unlike the jump speed filter, this early exit also accepts digits. A digit typed
            // into an empty or fully selected box, or at the start of text without a minus,
            // therefore skips the decimal checks below.
            if (textBox_laserOffDelay.Text.Length - textBox_laserOffDelay.SelectedText.Length == 0 || (textBox_laserOffDelay.SelectionStart == 0 && textBox_laserOffDelay.Text[0] != '-'))
            {
                if (e.KeyChar == '-' || char.IsNumber(e.KeyChar))
                {
                    return;
                }
            }
            // Nothing but Backspace may go in front of an existing leading minus.
            if (textBox_laserOffDelay.SelectionStart == 0 && textBox_laserOffDelay.SelectedText.Length == 0 &&
                textBox_laserOffDelay.Text.Length > 0 && textBox_laserOffDelay.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }

            //只能输入数字和小数点和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int decimalNum = 0;
                int pointIndex = -1;
                bool jump = false;
                for (int i = 0; i < textBox_laserOffDelay.Text.Length; i++)
                {
                    if (textBox_laserOffDelay.Text[i] == '.')
                    {
                        pointNum++;
                        jump = true;
                        pointIndex = i;
                    }
                    if (jump)
                    {
                        if (char.IsNumber(textBox_laserOffDelay.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_laserOffDelay.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (jump == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_laserOffDelay.Text.Length - textBox_laserOffDelay.SelectionStart - textBox_laserOffDelay.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_laserOffDelay.SelectionStart > textBox_laserOffDelay.Text.IndexOf('.') && textBox_laserOffDelay.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Signed laser-on delay, accepted from -127000 to 127000. The accepted value feeds the FPK
        /// delay upper limit. The display methods fill page 1, which holds this box, before page 2,
        /// so the FPK delay is checked against the new value.
        /// </summary>
        private void textBox_laserOnDelay_TextChanged(object sender, EventArgs e)
        {
            if (textBox_laserOnDelay.Text.Length == 0 || textBox_laserOnDelay.Text[textBox_laserOnDelay.Text.Length - 1].Equals('.') || textBox_laserOnDelay.Text[0].Equals('.'))
            {
                errorProvider1.SetError(textBox_laserOnDelay, "Input not valid...");
            }
            //大于-127~127之间
            else if (textBox_laserOnDelay.Text[0].Equals('-') && textBox_laserOnDelay.Text.Length == 1)
            {
                errorProvider1.SetError(textBox_laserOnDelay, "Input not valid...");
            }
            else
            {
                float data = (float)System.Convert.ToDouble(textBox_laserOnDelay.Text);
                if (data < -127000 || data > 127000)
                {
                    errorProvider1.SetError(textBox_laserOnDelay, "value should be greater than or equal to 0 and less than or equals to 127000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_laserOnDelay, null);
                    m_laser.laserOnDelayValue = (float)System.Convert.ToDouble(textBox_laserOnDelay.Text);
                }
            }
        }

        /// <summary>
        /// LaserOn输入限制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_laserOnDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same signed filter as the laser-off delay box, including the early exit that accepts
            // a minus or a digit at the start.
            int count = 0;
            count = textBox_laserOnDelay.Text.Length;
            if (count > 7)
            {
                if (e.KeyChar != (char)Keys.Back && textBox_laserOnDelay.SelectedText.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            // Text.Length is tested before Text[0], so an empty box never reaches the index.
            if (textBox_laserOnDelay.Text.Length - textBox_laserOnDelay.SelectedText.Length == 0 || (textBox_laserOnDelay.SelectionStart == 0 && textBox_laserOnDelay.Text[0] != '-'))
            {
                if (e.KeyChar == '-' || char.IsNumber(e.KeyChar))
                {
                    return;
                }
            }
            if (textBox_laserOnDelay.SelectionStart == 0 && textBox_laserOnDelay.SelectedText.Length == 0 &&
                textBox_laserOnDelay.Text.Length > 0 && textBox_laserOnDelay.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
            //只能输入数字和小数点和后退键
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int decimalNum = 0;
                int pointIndex = -1;
                bool jump = false;
                for (int i = 0; i < textBox_laserOnDelay.Text.Length; i++)
                {
                    if (textBox_laserOnDelay.Text[i] == '.')
                    {
                        pointNum++;
                        jump = true;
                        pointIndex = i;
                    }
                    if (jump)
                    {
                        if (char.IsNumber(textBox_laserOnDelay.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_laserOnDelay.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (jump == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_laserOnDelay.Text.Length - textBox_laserOnDelay.SelectionStart - textBox_laserOnDelay.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_laserOnDelay.SelectionStart > textBox_laserOnDelay.Text.IndexOf('.') && textBox_laserOnDelay.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion

        /// <summary>
        /// Returns true when any TextBoxX on either tab page carries an error text. tabItem1 and
        /// tabItem2 are attached to the two panels that hold the generated rows, so this covers the
        /// boxes built by the New_Page methods; the combo box and labels are skipped.
        /// </summary>
        public bool Error_Sta()
        {
            bool error_sta = false;
            foreach (object item in tabItem1.AttachedControl.Controls)
            {
                Control ctrl = (Control)item;
                if (ctrl is DevComponents.DotNetBar.Controls.TextBoxX)
                {
                    // ErrorProvider reports an empty string for a control whose mark was cleared
                    // with null or string.Empty, or never set. Any non-empty text therefore counts
                    // as an error.
                    if (errorProvider1.GetError(ctrl) != "")
                    {
                        error_sta = true;
                    }
                }
            }
            foreach (object item in tabItem2.AttachedControl.Controls)
            {
                Control ctrl = (Control)item;
                if (ctrl is DevComponents.DotNetBar.Controls.TextBoxX)
                {
                    if (errorProvider1.GetError(ctrl) != "")
                    {
                        error_sta = true;
                    }
                }
            }
            return error_sta;
        }
    }
}
