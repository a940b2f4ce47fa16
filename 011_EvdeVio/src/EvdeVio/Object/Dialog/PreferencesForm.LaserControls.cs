/*
 * Builds the laser parameter editors of the preferences dialog, places them on a grid, and lets
 * the user drag the form with the mouse. The list constructor copies the given lasers and seeds
 * the current laser from the first entry. It also copies that laser's sky-writing flag into a
 * checkbox. Add_Display_Control rebuilds the editors in three steps: clear, create fresh controls
 * into m_controlList, then fill them from a laser. Cal_DisPosition hands out grid positions from
 * shared cursor fields. The three EasyMove handlers share isInMove and oldPoint to move the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using GlobalManager;

namespace EvdeVio.Object.Dialog
{
    public partial class PreferencesForm : Office2007Form
    {

        public event VersionControl versionControl;
        private System.ComponentModel.IContainer components = null;
        public OblaTia.Interface.I_UI_PreferencesForm Father = null;
        private bool bUserChange = true;
        private bool m_bInitFlag = false;
        /// <summary>
        /// Holds the constructor's own list of the lasers passed in, so later Add or Remove calls
        /// on the caller's list do not change it.
        /// </summary>
        private List<GlobalManager.Laser> m_solidify_Laserlist = new List<GlobalManager.Laser>();
        private List<GlobalManager.Laser> m_laserList = new List<GlobalManager.Laser>();
        /// <summary>
        /// Collects the controls made by New_Control, labels first and value editors after; each
        /// rebuild appends to it.
        /// </summary>
        private List<System.Windows.Forms.Control> m_controlList = new List<System.Windows.Forms.Control>();
        private string m_SelectName = null;
        private int x_offset = 135;
        /// <summary>
        /// Row spacing used by Cal_DisPosition.
        /// </summary>
        private int y_offset = 30;
        /// <summary>
        /// Layout cursor for Cal_DisPosition. count is the row index within the current column, x
        /// is the column's left edge and y is the last row's top. All three keep their values
        /// between calls.
        /// </summary>
        private int count = 0;
        private int x = 10;
        private int y = 40;

        public PreferencesForm(GlobalManager.laser_Parameter laserparameter, GlobalManager.mark_Parameter markParameter)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Requires a non-empty list. laserlist[0] is read for the current laser, so an empty list
        /// throws ArgumentOutOfRangeException after the copy and General_Laser_Exist have already
        /// run.
        /// </summary>
        public PreferencesForm(List<GlobalManager.Laser> laserlist)
        {
            InitializeComponent();
            foreach (var temp in laserlist)
            {
                m_solidify_Laserlist.Add(temp);
            }
            General_Laser_Exist(m_solidify_Laserlist);
            // The current laser is a new Laser built from the first entry's laser and mark
            // parameters, not the list item itself.
            m_CurrectLaser = new GlobalManager.Laser(laserlist[0].m_laserParameter, laserlist[0].m_markParameter);
            checkBox_AutoAxisXYZjumpSpeed.Checked = m_CurrectLaser.m_markParameter.m_bSkyWriting;
            errorProvider1.Clear();
        }
        /// <summary>
        /// Wires the three mouse handlers that drag the window. isInMove starts false, so movement
        /// only applies after a press on the form.
        /// </summary>
        private void InitializeEasyMove()
        {
            isInMove = false;
            this.MouseDown += new MouseEventHandler(EasyMove_MouseDown);
            this.MouseUp += new MouseEventHandler(EasyMove_MouseUp);
            this.MouseMove += new MouseEventHandler(EasyMove_MouseMove);
        }

        private void EasyMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (isInMove)
            {
                Point newPoint;
                newPoint = this.PointToScreen(e.Location);
                // If the cursor has not moved on either axis, the window does not move and
                // oldPoint is kept.
                if (newPoint.X == oldPoint.X && newPoint.Y == oldPoint.Y) return;
                // Moves the window by the cursor's screen delta since the last event. Screen
                // coordinates are used because client coordinates shift with the window itself.
                // Example: oldPoint (100,100) and cursor (105,98) move the form 5 right and 2 up.
                this.Location = new Point(this.Location.X + newPoint.X - oldPoint.X, this.Location.Y + newPoint.Y - oldPoint.Y);
                oldPoint = newPoint;
            }
        }

        private void EasyMove_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button stops further moves until the next press sets a new reference
            // point.
            isInMove = false;
        }

        private void EasyMove_MouseDown(object sender, MouseEventArgs e)
        {
            isInMove = true;
            // Records the press position in screen coordinates as the reference for the first
            // delta.
            oldPoint = this.PointToScreen(e.Location);
        }

        /// <summary>
        /// Returns the next slot in a column layout of 8 rows, 30 apart, starting at y 40. After
        /// the eighth slot, x advances 225 to a new column. Trace from count 0 and x 10: the first
        /// eight calls give (10,40), (10,70) up to (10,250). The ninth gives (235,40) and sets
        /// count to 1, so the tenth gives (235,70).
        /// </summary>
        private Point Cal_DisPosition()
        {
            // y is recomputed from the top on every call rather than accumulated.
            y = 40;
            if (count < 8)
            {
                y += y_offset * count;
                count++;
            }
            else
            {
                // Column break: y stays 40 from the reset above, and count becomes 1 because this
                // call already used row 0 of the new column.
                x += 225;
                count = 1;
            }
            return new Point(x, y);
        }
        /// <summary>
        /// Order matters here. New_Control only appends to m_controlList and replaces the control
        /// fields, so the clear step runs before it. Add_Control_Value runs after, once the new
        /// instances exist.
        /// </summary>
        private void Add_Display_Control(GlobalManager.Laser laser)
        {
            Clear_Control();
            New_Control();
            Add_Control_Value(laser);
        }
        /// <summary>
        /// Replaces each control field it assigns with a new instance on every call. Two value
        /// editors are NumericTextBox, the pulse-width editor is a combo box and four mode switches
        /// are checkboxes. No positions, parents or values are set here.
        /// </summary>
        private void New_Control()
        {
            label_laserOnDelay = new DevComponents.DotNetBar.LabelX();
            label_laserOffDelay = new DevComponents.DotNetBar.LabelX();
            label_pulsePeriod = new DevComponents.DotNetBar.LabelX();
            label_pulseWidth = new DevComponents.DotNetBar.LabelX();
            label_power = new DevComponents.DotNetBar.LabelX();
            label_cwMode = new DevComponents.DotNetBar.LabelX();
            label_current_FPS_Mode = new DevComponents.DotNetBar.LabelX();
            label_FPS_Current = new DevComponents.DotNetBar.LabelX();
            label_FPKLength = new DevComponents.DotNetBar.LabelX();
            label_FPKDelay = new DevComponents.DotNetBar.LabelX();
            label_MarkSpeed = new DevComponents.DotNetBar.LabelX();
            label_MarkDelay = new DevComponents.DotNetBar.LabelX();
            label_PolyDelay = new DevComponents.DotNetBar.LabelX();
            label_JumpDelay = new DevComponents.DotNetBar.LabelX();
            label_pulseWidth2_MP = new DevComponents.DotNetBar.LabelX();
            label_Bump_MP = new DevComponents.DotNetBar.LabelX();
            label_RepeatCount = new DevComponents.DotNetBar.LabelX();
            label_JumpSpeed = new DevComponents.DotNetBar.LabelX();
            label_Waveform = new DevComponents.DotNetBar.LabelX();

            textBox_laserOnDelay = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_laserOffDelay = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_pulsePeriod = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_pulseWidth = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_power = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_cwMode = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_current_FPS_Mode = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_FPS_Current = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_FPKLength = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_FPKDelay = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_MarkSpeed = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_MarkDelay = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_PolyDelay = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_JumpDelay = new DevComponents.DotNetBar.Controls.TextBoxX();
            comboBoxEx_pulseWidth_MP = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            textBox_Bump = new NumericTextBox.NumericTextBox();
            textBox_Waveform = new NumericTextBox.NumericTextBox();
            textBox_RepeatCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox_JumpSpeed = new DevComponents.DotNetBar.Controls.TextBoxX();
            checkBox_ContinuousMode = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBox_CwMode = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBox_CurrentPFSMode = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBox_DigitalFPKMode = new DevComponents.DotNetBar.Controls.CheckBoxX();

            m_controlList.Add(label_laserOnDelay);
            m_controlList.Add(label_laserOffDelay);
            m_controlList.Add(label_pulsePeriod);
            m_controlList.Add(label_pulseWidth);
            m_controlList.Add(label_power);
            m_controlList.Add(label_current_FPS_Mode);
            m_controlList.Add(label_FPKLength);
            m_controlList.Add(label_FPKDelay);
            m_controlList.Add(label_MarkSpeed);
            m_controlList.Add(label_MarkDelay);
            m_controlList.Add(label_PolyDelay);
            m_controlList.Add(label_JumpDelay);
            m_controlList.Add(label_pulseWidth2_MP);
            m_controlList.Add(label_Bump_MP);
            m_controlList.Add(comboBoxEx_pulseWidth_MP);
            m_controlList.Add(textBox_Bump);
            m_controlList.Add(label_RepeatCount);
            m_controlList.Add(label_JumpSpeed);
            m_controlList.Add(checkBox_ContinuousMode);
            m_controlList.Add(checkBox_CwMode);
            m_controlList.Add(checkBox_CurrentPFSMode);
            m_controlList.Add(checkBox_DigitalFPKMode);

            // Value editors are appended after the labels and mode controls, in the same parameter
            // order as the labels above.
            m_controlList.Add(textBox_laserOnDelay);
            m_controlList.Add(textBox_laserOffDelay);
            m_controlList.Add(textBox_pulsePeriod);
            m_controlList.Add(textBox_pulseWidth);
            m_controlList.Add(textBox_power);
            m_controlList.Add(textBox_current_FPS_Mode);
            m_controlList.Add(textBox_FPKLength);
            m_controlList.Add(textBox_FPKDelay);
            m_controlList.Add(textBox_MarkSpeed);
            m_controlList.Add(textBox_MarkDelay);
            m_controlList.Add(textBox_PolyDelay);
            m_controlList.Add(textBox_JumpDelay);
            m_controlList.Add(textBox_RepeatCount);
            m_controlList.Add(textBox_JumpSpeed);
            m_controlList.Add(textBox_Waveform);
        }
    }
}
