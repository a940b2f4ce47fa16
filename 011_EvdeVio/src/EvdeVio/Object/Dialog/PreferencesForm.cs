/*
 * Declares the state of a tabbed preferences dialog that derives from the DevComponents DotNetBar
 * Office2007Form. Almost every field is a control. PanelEx containers hold a DotNetBar TabControl,
 * and its TabControlPanel pages carry GroupPanels with labelled inputs of several kinds: TextBoxX,
 * CheckBoxX, ComboBoxEx, Slider, IntegerInput and NumericTextBox. Only a few fields are plain
 * state rather than controls: a PreferencesForm.VersionControl value, a move flag with a
 * remembered Point, a per-instance Laser and a static Laser shared by every instance. The
 * DevComponents.Editors import is what supplies the ComboItem and IntegerInput types used here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GlobalManager;

namespace EvdeVio.Object.Dialog
{
	public partial class PreferencesForm : Office2007Form
	{
		/// <summary>
		/// Outer DotNetBar container panel; PanelEx is also used for panelEx2, panelEx3 and
		/// panelEx4, which group related check boxes and inputs on the pages.
		/// </summary>
		private PanelEx panelEx1;

		/// <summary>
		/// Written with its full namespace because both System.Windows.Forms and
		/// DevComponents.DotNetBar are imported and each declares a TabControl, so the bare name
		/// would be ambiguous and would not compile.
		/// </summary>
		private DevComponents.DotNetBar.TabControl tabControl1;

		/// <summary>
		/// Page panels and tab items are declared in numbered pairs, but the numbers run 1, 3, 2,
		/// 6, 8, 5, 4, 7 and then 9 with tabItem_3DParam, so declaration order cannot be read as
		/// the order of the tabs.
		/// </summary>
		private TabControlPanel tabControlPanel1;

		private TabItem tabItem1;

		private ButtonX buttonX2;

		private ButtonX buttonX1;

		private TabControlPanel tabControlPanel3;

		private TabItem tabItem3;

		private TabControlPanel tabControlPanel2;

		private TabItem tabItem2;

		private GroupPanel groupPanel1;

		private ButtonX button_ResetLayout;

		private CheckBoxX checkBox_InchUnit;

		private CheckBoxX checkBox_MmUnit;

		private ButtonX buttonX5;

		private ComboBoxEx comboBox_lasertype;

		private LabelX labelX12;

		private GroupPanel groupPanel9;

		private GroupPanel groupPanel8;

		private GroupPanel groupPanel7;

		private TextBoxX textBox_OffsetX;

		private LabelX labelX19;

		private LabelX labelX18;

		private LabelX labelX17;

		private CheckBoxX checkBox_TransformEnable;

		private CheckBoxX checkBox_InvertY;

		private CheckBoxX checkBox_InvertX;

		private TextBoxX textBox_RotationRefY;

		private LabelX labelX20;

		private TextBoxX textBox_RotationRefX;

		private LabelX labelX21;

		private TextBoxX textBox_RotationAngle;

		private LabelX labelX22;

		private TextBoxX textBox_OffsetZ;

		private TextBoxX textBox_OffsetY;

		/// <summary>
		/// Standard WinForms ErrorProvider, which shows an error icon next to a control while it
		/// holds a non-empty error string for that control and removes the icon when the string is
		/// set empty.
		/// </summary>
		private ErrorProvider errorProvider1;

		private TabControlPanel tabControlPanel6;

		private TabItem tabItem6;

		private TabControlPanel tabControlPanel8;

		private TabItem tabItem8;

		private TabControlPanel tabControlPanel5;

		private TabItem tabItem5;

		private GroupPanel groupPanel13;

		private TextBoxX textBoxX_CustomizeY;

		private LabelX labelX30;

		private TextBoxX textBoxX_CustomizeX;

		private LabelX labelX31;

		private TextBoxX textBoxX_ShakePosition;

		private LabelX labelX28;

		private LabelX labelX29;

		private GroupPanel groupPanel15;

		private TextBoxX textBoxX_DocSignal;

		private LabelX labelX43;

		private LabelX labelX39;

		private LabelX labelX40;

		private TextBoxX textBoxX_TouchDelayms;

		private LabelX labelX37;

		private TextBoxX textBoxX_TouchNumValid;

		private LabelX labelX35;

		private TabControlPanel tabControlPanel4;

		private TabItem tabItem4;

		private LabelX labelX_AxisZ_Speed;

		private LabelX labelX_AxisY_Speed;

		private LabelX labelX_AxisX_Speed;

		private TextBoxX textBoxAxisZSpeed;

		private TextBoxX textBoxAxisYSpeed;

		private TextBoxX textBoxAxisXSpeed;

		private LabelX labelX_ExtendTime;

		private LabelX labelX_LeadTime;

		private LabelX labelX1;

		private LabelX labelX4;

		private LabelX labelX6;

		private LabelX labelX_StandbyQPeriod;

		private TextBoxX textBoxLeadTime;

		private TextBoxX textBoxExtendTime;

		private TextBoxX textBoxX_SimmerCurrent;

		private TextBoxX textBoxX_standbyPulseWidth;

		private TextBoxX textBoxX_standbyPulsePeriod;

		private TextBoxX textBoxX_ModDelay;

		private CheckBoxX checkBoxX_Leadtime;

		private CheckBoxX checkBoxX_SimmerCurrent;

		private CheckBoxX checkBoxX_StandbyPulseWidth;

		private CheckBoxX checkBoxX_StandbyPulsePeriod;

		private CheckBoxX checkBoxX_ModDelay;

		private CheckBoxX checkBoxX_AxisZSpeed;

		private CheckBoxX checkBoxX_AxisYSpeed;

		private CheckBoxX checkBoxX_AxisXSpeed;

		private CheckBoxX checkBoxX_Extendtime;

		private GroupPanel groupPanel5;

		private CheckBoxX checkBoxX_ShowAsPeriod;

		private CheckBoxX checkBoxX_ShowAsFrequency;

		private GroupPanel groupPanel6;

		private CheckBoxX checkBoxX_LowLevel;

		private CheckBoxX checkBoxX_HighLevel;

		private ComboBoxEx comboBoxEx_OutMachineLoopMark;

		/// <summary>
		/// Combo entries are stored as their own fields next to the ComboBoxEx that lists them, so
		/// each entry can be addressed by name instead of by its position in the list.
		/// </summary>
		private ComboItem comboItem_Work;

		private ComboItem comboItem_UnWork;

		private ComboBoxEx comboBoxEx_TouchMode;

		private ComboItem comboItem_BorderRise;

		private ComboItem comboItem_LevelRise;

		private CheckBoxX checkBoxX_IdlePower;

		private TextBoxX textBoxX_IdlePower;

		private LabelX labelX7;

		private ComboBoxEx comboBoxEx_SaveDoor;

		private ComboItem comboItem_SaveDoorUndoor;

		private ComboItem comboItem_SaveDoor;

		private GroupPanel groupPanel16;

		private CheckBoxX checkBoxX_ShowAsAmpere;

		private CheckBoxX checkBoxX_ShowAsPercent;

		private LabelX labelX11;

		/// <summary>
		/// DevComponents.DotNetBar slider control; unlike the text boxes it holds a numeric
		/// position rather than typed text.
		/// </summary>
		private Slider slider_SelectSenseValue;

		private GroupPanel groupPanel4;

		private LabelX labelX_VerticalSpace;

		private LabelX labelX_HorizontalSpace;

		/// <summary>
		/// IntegerInput comes from DevComponents.Editors and holds an int value directly, so the
		/// two grid counts need no text parsing, unlike the TextBoxX fields used for mark width and
		/// height.
		/// </summary>
		private IntegerInput integerInput_GridCountY;

		private IntegerInput integerInput_GridCountX;

		private LabelX labelX16;

		private LabelX labelX15;

		private TextBoxX textBox_MarkHeight;

		private TextBoxX textBox_MarkWidth;

		private LabelX labelX14;

		private LabelX labelX13;

		private LabelX labelX_VerticalUnit;

		private LabelX labelX_HorizontalUint;

		private LabelX labelX3;

		private TextBoxX textBoxX_TrimmingStep;

		private LabelX labelX_trimmingStep;

		private GroupPanel groupPanel12;

		private TextBoxX textBoxX_WorkCurrent;

		private LabelX labelX26;

		private TextBoxX textBoxX_GetCurrent;

		private LabelX labelX27;

		private GroupPanel groupPanel11;

		private TextBoxX textBoxX_MoDelay;

		private LabelX labelX25;

		private GroupPanel groupPanel10;

		private TextBoxX textBoxX_Freetime;

		private LabelX labelX24;

		private TextBoxX textBoxX_KeepPulseFrequency;

		private LabelX labelX23;

		private CheckBoxX checkBoxX_AutoStart;

		private CheckBoxX checkBox_AutoAxisXYZjumpSpeed;

		private TabControlPanel tabControlPanel7;

		private TabItem tabItem7;

		private PanelEx panelEx2;

		private LabelX labelX5;

		private LabelX labelX2;

		/// <summary>
		/// Referred to by namespace and type name because the NumericTextBox namespace is not among
		/// the using directives; the same qualified form appears for every NumericTextBox field
		/// below.
		/// </summary>
		private NumericTextBox.NumericTextBox TextBox_Accept_error;

		private NumericTextBox.NumericTextBox TextBox_LineLength;

		private ComboBoxEx comboBox_Treaty;

		private LabelX labelX8;

		private PanelEx panelEx3;

		private CheckBoxX checkBoxX_Tordarex;

		private CheckBoxX checkBoxX_Card;

		private TabControlPanel tabControlPanel9;

		private TabItem tabItem_3DParam;

		private NumericTextBox.NumericTextBox numericTextBox_3DStep;

		private NumericTextBox.NumericTextBox numericTextBox_WaitTimeZ;

		private LabelX labelX32;

		private CheckBoxX checkBoxX_JumpBasePosZ;

		private CheckBoxX checkBox_FTheta;

		private LabelX labelX10;

		private PanelEx panelEx4;

		private CheckBoxX checkBoxX_3D;

		private CheckBoxX checkBoxX2_5D;

		private CheckBoxX checkBoxX_2D;

		private LabelX labelX9;

		private CheckBoxX checkBoxX_BoxCalibZ;

		private CheckBoxX checkBox_Display3D;

		private NumericTextBox.NumericTextBox numericTextBox_OutDelay;

		private LabelX labelX33;

		private GroupPanel groupPanel2;

		private CheckBoxX checkBoxX_StopEnd;

		private CheckBoxX checkBoxX_StopCenter;

		private NumericTextBox.NumericTextBox numericTextBox_GridGap;

		private LabelX labelX34;

		private CheckBoxX checkBox_DebugEnable;

		private NumericTextBox.NumericTextBox numericTextBox_MarkPointTime;

		private LabelX labelX36;

		private CheckBoxX checkBoxX_MarkPoint;

		private ComboBoxEx comboBoxEx_FreeTime;

		private LabelX labelX38;

		/// <summary>
		/// Explicitly set to the default of the nested VersionControl type, which is exactly the
		/// value the runtime would give the field without an initializer.
		/// </summary>
		private PreferencesForm.VersionControl ad = default(PreferencesForm.VersionControl);

		/// <summary>
		/// Starts false; the explicit initializer matches the field default, so removing it changes
		/// nothing.
		/// </summary>
		private bool isInMove = false;

		/// <summary>
		/// default(Point) is the origin, with X = 0 and Y = 0, because Point is a value type.
		/// </summary>
		private Point oldPoint = default(Point);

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

		private LabelX label_pulseWidth2_MP;

		private LabelX label_Bump_MP;

		private LabelX label_RepeatCount;

		private LabelX label_JumpSpeed;

		private LabelX label_Waveform;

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

		/// <summary>
		/// The MP pulse width is chosen from a ComboBoxEx, while the other laser timing values
		/// nearby are TextBoxX fields and bump and waveform use NumericTextBox.
		/// </summary>
		private ComboBoxEx comboBoxEx_pulseWidth_MP;

		private NumericTextBox.NumericTextBox textBox_Bump;

		private NumericTextBox.NumericTextBox textBox_Waveform;

		private TextBoxX textBox_RepeatCount;

		private TextBoxX textBox_JumpSpeed;

		/// <summary>
		/// Four independent CheckBoxX fields for continuous, CW, current FPS and digital FPK modes;
		/// no grouping between them is declared here.
		/// </summary>
		private CheckBoxX checkBox_ContinuousMode;

		private CheckBoxX checkBox_CwMode;

		private CheckBoxX checkBox_CurrentPFSMode;

		private CheckBoxX checkBox_DigitalFPKMode;

		/// <summary>
		/// Per-dialog Laser reference; each PreferencesForm instance holds its own value, separate
		/// from General_Laser.
		/// </summary>
		private Laser m_CurrectLaser;

		/// <summary>
		/// Static, so a single value is shared by every PreferencesForm instance and outlives any
		/// one dialog; an assignment made through one form is seen by all others.
		/// </summary>
		private static Laser General_Laser;
	}
}
