/*
 * Holds the machine-wide settings for a laser system: laser type, lens and dry-run geometry,
 * per-lens DAC and offset calibration, vision options, file paths and lists for multiple lasers.
 * Most values live in private fields behind plain properties, and the attributes on each property
 * decide whether a property grid shows it. WriteXml emits one element per persisted field, named
 * by the string constants, and ReadXml loads the reader into the base class document and reads
 * each tag back; a missing tag leaves its field unchanged. Current and Q-switch limits come from
 * an external range delegate, which SetRangeDelegate installs and UpdateCQLimits copies into
 * Defaults.Marking. Several lens-slot getters fall back to the base field size, dry-run extents or
 * DAC steps while their fields still hold sentinel values.
 */
#region UsingDirectives

using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using int32 = System.Int32;
using System.Collections.Generic;

#endregion UsingDirectives

namespace TORMENEX
{
	public class SystemSettings : CBaseProperty
	{
		#region Private Data_Members

		/// <summary>
		/// These are the XML element names used by both WriteXml and ReadXml. They are the keys
		/// already stored in saved settings files, so changing a value means old files' tags are no
		/// longer found and the field keeps its initial value on load.
		/// </summary>
		private const string LASER_TYPE			    = "LaserType";
		private const string DEFAULT_CBNPATH		= "DefaultCbnPath";
		private const string CURRENT				= "Current";
		private const string B_PERCENTAGE_CURRENT	= "IsPercentageCurrent";
		private const string DATE_TABLE			    = "DateTable";
		private const string DRY_RUN_X				= "DryRunX";
		private const string DRY_RUN_Y				= "DryRunY";
		private const string DAC_SIZE				= "DACSize";
		private const string FIELD_SIZE				= "FieldSize";
		private const string LENS_1				    = "Lens1";
		private const string LENS_2				    = "Lens2";
		private const string LENS_3				    = "Lens3";
		private const string DRY_RUN_X1				= "DryRunX1";
		private const string DRY_RUN_Y1				= "DryRunY1";
		private const string DRY_RUN_X2				= "DryRunX2";
		private const string DRY_RUN_Y2				= "DryRunY2";
		private const string DRY_RUN_X3				= "DryRunX3";
		private const string DRY_RUN_Y3				= "DryRunY3";
		private const string CURRENT_LENS			= "CurrentLens";
		private const string DAC_1					= "DAC_1";
		private const string DAC_2					= "DAC_2";
		private const string DAC_3					= "DAC_3";
		private const string SCREEN					= "InitialScreen";
		private const string COMPUTER_CFG			= "ComputerConfiguratuion";
		private const string FIELD					= "LaserFieldSelection";
		private const string PROCESSLIBRARY			= "ProcessParameterLibrary";
		private const string DRYRUNSPEED			= "DryRunSpeed";
		private const string DRYRUNCHECKED			= "DryRunChecked";
		private const string XOFFSET				= "XOffset";
		private const string YOFFSET				= "YOffset";
		private const string HENEXOFFSET			= "HeNeXOffset";
		private const string HENEYOFFSET			= "HeNeYOffset";
		private const string HENEANGLEOFFSET		= "HeNeAngleOffset";
		private const string ANGLEOFFSET			= "AngleOffset";
		private const string XOFFSET1				= "XOffset1";
		private const string YOFFSET1				= "YOffset1";
		private const string ANGLEOFFSET1			= "AngleOffset1";
		private const string XOFFSET2				= "XOffset2";
		private const string YOFFSET2				= "YOffset2";
		private const string ANGLEOFFSET2			= "AngleOffset2";
		private const string XOFFSET3				= "XOffset3";
		private const string YOFFSET3				= "YOffset3";
		private const string ANGLEOFFSET3			= "AngleOffset3";
		private const string HENEXOFFSET1			= "HeNeXOffset1";
		private const string HENEYOFFSET1			= "HeNeYOffset1";
		private const string HENEANGLEOFFSET1		= "HeNeAngleOffset1";
		private const string HENEXOFFSET2			= "HeNeXOffset2";
		private const string HENEYOFFSET2			= "HeNeYOffset2";
		private const string HENEANGLEOFFSET2		= "HeNeAngleOffset2";
		private const string HENEXOFFSET3			= "HeNeXOffset3";
		private const string HENEYOFFSET3			= "HeNeYOffset3";
		private const string HENEANGLEOFFSET3		= "HeNeAngleOffset3";
		private const string APPCONFIG				= "AppConfig";		
		private const string ENABLEVISION			= "EnableVision";
		private const string ENABLEDEBUGLOG			= "EnableDebugLog";
		private const string ENABLEMARKINGPREVIEW   = "EnableMarkingPreview";
		private const string ENABLEAXISCONTROL		= "EnableAxisControl";
		private const string ENABLELICDEACTIVATE	= "EnableLicDeactivate";
		private const string ENABLEVISIONMIRRORX	= "EnableVisionMirrorX";
		private const string ENABLEVISIONMIRRORY	= "EnableVisionMirrorY";
		private const string CAMERAORIENTATION		= "CameraOrientation";
		/// <summary>
		/// The vision rectangle sizes are stored in one element as a single string of numbers
		/// separated by spaces, and the index of the last one chosen is stored separately.
		/// </summary>
		private const string VISION_RECTVALUES		= "VisionRectValues";
		private const string VISION_RECTINDEX		= "VisionRectIndex";
		private const string HI_RES_VISION			= "HiResVision";
		private const string VISIONINTERFACETYPE		= "VisionInterfaceType";
		private const string CUSTOM_ERROR_CORRECTION_FLAG	= "Custom_ErrorCorrection_Flag";
		private const string LASINGAREA_HEIGHT				= "LasingAreaHeight";
		private const string LASINGAREA_WIDTH				= "LasingAreaWidth";
		private const string AUTOGENERATECMDON				= "AutoGenerateCMD";
		private const string AVAILABLE_XY_TABLE				= "XYTableAvailable";
		private const string ENABLE_LASERHI_SELECTION		= "EnableLaserHISelection";
		private const string ENABLE_MULTIPLE_LASER			= "EnableMultipleLasersConnect";
		/// <summary>
		/// Each list is stored in one element with its entries separated by single spaces. An entry
		/// that contains a space comes back from ReadXml as several entries.
		/// </summary>
		private const string MULTIPLE_LASER_IP_LIST			= "MultipleLaserIPs";
		private const string MULTIPLE_LASER_NAMES_LIST		= "MultipleLaserNames";

		/// <summary>
		/// The constructor sets this to ControlCenter before any file is read, so a settings file
		/// without an InitialScreen tag leaves that screen in place.
		/// </summary>
		private EScreen		m_eScreen;

		#endregion Private Data_Members

		/// <summary>
		/// This is the bit width of the DAC, persisted under DACSize. Its default of 16 comes from
		/// the initializer of m_nDACSize further down.
		/// </summary>
		public int DacSize
		{
			set
			{
				m_nDACSize = value;
			}
			get
			{
				return m_nDACSize;
			}
		}

		#region Methods - General

		/// <summary>
		/// Both desktop-mode flags are runtime state only. Neither WriteXml nor ReadXml touches
		/// them, so they start false in every new instance.
		/// </summary>
		private bool m_desktopModeOnly = false;
		private bool desktopMode = false;

		[Browsable(false)]
		public bool DesktopModeOnly
		{
			get
			{
				return m_desktopModeOnly;
			}

			set
			{
				m_desktopModeOnly = value;
			}
		}

		[Browsable(false)]
		public bool DesktopMode
		{
			get
			{
				return desktopMode;
			}

			set
			{
				desktopMode = value;
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public SystemSettings()
			: base()
		{
			// base() has already run at this point, and the initial screen is set here. Any later
			// ReadXml that finds an InitialScreen tag overwrites it.
			m_eScreen      = EScreen.ControlCenter;

			// Passes SYSTEM to the base class as the root name for this settings section.
			setRoot("SYSTEM");
		}

		#endregion Methods - General

		#region Properties - CQ LIMITS
		/// <summary>
		/// This range-lookup delegate is supplied from outside. While it is null, GetRange reports
		/// that no range exists and IsLimitValidationEnable reads false.
		/// </summary>
		private GetRange m_dGetRange = null;
		private bool m_bEnableLimits = false;

		/// <summary>
		/// Forwards zKey and the three ref slots to the delegate and returns its answer. With no
		/// delegate it returns false and leaves Default, Min and Max exactly as the caller passed
		/// them.
		/// </summary>
		public bool GetRange(string zKey, ref object Default, ref object Min, ref object Max)
		{
			bool returnVal = false;
			if (null != m_dGetRange)
				returnVal = m_dGetRange.Invoke(zKey, ref Default, ref Min, ref Max);

			return returnVal;
		}

		/// <summary>
		/// Installing a delegate also switches limit validation on and refreshes the current and
		/// Q-switch limits at once, so Defaults.Marking reflects the new source before this call
		/// returns.
		/// </summary>
		public void SetRangeDelegate(GetRange range)
		{
			m_dGetRange = range;
			m_bEnableLimits = true;

			UpdateCQLimits();
		}

		[Browsable(false)]
		public bool IsLimitValidationEnable
		{
			get
			{
				// Validation counts as on only when a delegate exists and the flag is set.
				// EnableLimitValidation(true) alone is therefore not enough.
				return (null != m_dGetRange && m_bEnableLimits);
			}
		}

		/// <summary>
		/// Stores the requested flag in every case. It then returns whether validation is
		/// effectively on: false while no delegate is installed, otherwise the requested value.
		/// </summary>
		public bool EnableLimitValidation(bool bEnableLimits)
		{
			m_bEnableLimits = bEnableLimits;

			if (m_dGetRange == null)
				return false;

			return bEnableLimits;
		}

		/// <summary>
		/// Copies Max and Min for the CURRENT and QSWITCH keys into Defaults.Marking; Default is
		/// fetched but not applied. For a key where the delegate returns false, the limits already
		/// in Defaults.Marking stay as they were.
		/// </summary>
		public void UpdateCQLimits()
		{
			// Get the current limits from the system settings
			object	Default = 0;
			// The unboxing casts below need the delegate to replace Min and Max with boxed doubles
			// whenever it returns true. Left as the boxed int 0 set here, (double) would throw
			// InvalidCastException.
			object	Min		= 0;
			object	Max		= 0;

			if (GetRange("CURRENT", ref Default, ref Min, ref Max))
			{
				Defaults.Marking.CurrentMax = (double)Max;
				Defaults.Marking.CurrentMin = (double)Min;
			}

			if (GetRange("QSWITCH", ref Default, ref Min, ref Max))
			{
				Defaults.Marking.QswitchMax = (double)Max;
				Defaults.Marking.QswitchMin = (double)Min;
			}
		}
		#endregion
		
		/// <summary>
		/// Cycle time, DryRunOn, AlignRunOn, DryRunPasses, AlignRunIndividual and IsNewAlignRunOn
		/// are runtime state that is never written to XML. Among the dry-run values, only
		/// DryRunSpeed and DryRunChecked are persisted.
		/// </summary>
		private long m_CycleTime = 0;
		[Browsable(false)]
		public long CycleTime
		{
			set{m_CycleTime = value;}
			get{return m_CycleTime;}
		}

		private bool m_bDryRunOn = false;
		[Browsable(false)]
		public bool DryRunOn
		{
			set{m_bDryRunOn = value;}
			get{return m_bDryRunOn;}
		}

		private bool m_bAlignRunOn = false;
		[Browsable(false)]
		public bool AlignRunOn
		{
			set{m_bAlignRunOn = value;}
			get{return m_bAlignRunOn;}
		}

		/// <summary>
		/// Persisted under DryRunSpeed. The value 100 remains when the file has no such tag.
		/// </summary>
		private double m_dDryRunSpeed	= 100;
		[Browsable(false)]
		public double DryRunSpeed
		{
			set{m_dDryRunSpeed = value;}
			get{return m_dDryRunSpeed;}
		}

		/// <summary>
		/// The stored pass count takes effect only while AlignRunIndividual is true; otherwise the
		/// getter reports a single pass.
		/// </summary>
		private int m_nDryRunPasses	= 0;
		private bool m_bAlignRunIndividualObjects = false;
		[Browsable(false)]
		public int DryRunPasses
		{
			set{m_nDryRunPasses = value;}
			get{ 
				// Example: with AlignRunIndividual false, the getter returns 1 even after
				// DryRunPasses = 5. Once AlignRunIndividual is set to true, the same getter
				// returns 5.
				if (m_bAlignRunIndividualObjects == true) return m_nDryRunPasses;
				else return 1; }
		}

		private bool m_bDryRunChecked	= true;
		[Browsable(false)]
		public bool DryRunChecked
		{
			set{m_bDryRunChecked = value;}
			get{return m_bDryRunChecked;}
		}

		[Browsable(false)]
		public bool AlignRunIndividual
		{
			set{m_bAlignRunIndividualObjects = value;}
			get{return m_bAlignRunIndividualObjects;}
		}

		/// <summary>
		/// This is a public field rather than a property, and it is not persisted.
		/// </summary>
		public bool IsNewAlignRunOn = false;

		/// <summary>
		/// Shown in the grid under the application configuration category. Persisted by enum name
		/// under AppConfig, and parsed back by name with Enum.Parse.
		/// </summary>
		[CBasePropertyCategory("ApplicationConfiguration")]
		[CBaseProperty("AppConfig",	"AppConfigDes")]
		public EAppConfig AppConfig
		{
			get{return m_AppConfig;}
			set{m_AppConfig = value;}
		}

		EAppConfig	m_AppConfig = EAppConfig.EBasic;

		/// <summary>
		/// Gets or sets hi res vision enable/disable
		/// </summary>
		[Browsable(false)]
		public bool EnableHiResVision
		{
			get{return m_bHighResVision;}
			set{m_bHighResVision = value;}
		}
		
		/// <summary>
		/// This is the backing field of EnableVision. ReadXml assigns it directly, so loading a
		/// file never raises the setter's message boxes.
		/// </summary>
		private bool m_EnableVision	= false;
		
		/// <summary>
		/// Gets or sets vision system options availabile or not
		/// </summary>
		[Browsable(true)]
		[CBaseProperty("EnableVision","EnableVisionDes")]		
		[CBasePropertyCategory("Vision System")]
		public bool EnableVision
		{
			// Every assignment through this setter opens a modal message box, so setting it from
			// code blocks until someone dismisses the box.
			set
			{
				// Only a change from false to true asks for confirmation, and Cancel leaves the
				// flag false. Every other assignment, including true to true or false to false,
				// shows a restart notice and stores the value.
				if ((!m_EnableVision) && value)
				{
					DialogResult isClicked = MessageBox.Show("Please restart LMS after enabling this feature. If you do not have a valid license for Vision System or if you do not have necessary hardware, this feature will not be available.","LMS vision system",
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Asterisk);
					if(isClicked == DialogResult.OK)
					{
						m_EnableVision = value;
					}
				}
				else
				{
					// This box offers only an OK button, so the value below is stored whatever
					// happens in the dialog.
					DialogResult isClicked = MessageBox.Show("Please restart LMS for changes to take effect","LMS Vision System");
					m_EnableVision = value;
				}
				
			}
			get{return m_EnableVision;}
		}

		private bool m_bHighResVision = false;
		/// <summary>
		/// Persisted as the enum's integer value rather than its name. Renumbering
		/// EVisionInterfaceType therefore changes what existing files mean.
		/// </summary>
		private EVisionInterfaceType	m_eVisionInterface = EVisionInterfaceType.FIREWIRE_INTERFACE;
		[Browsable(false)]
		public EVisionInterfaceType VisionInterfaceType
		{
			get
			{
				return m_eVisionInterface;

			}
			set
			{
				m_eVisionInterface = value;
			}

		}
		
		private bool	m_bVisionMirrorX = false;
		[CBaseProperty("HorizontalMirror","HorizontalMirrorDes")]
		[CBasePropertyCategory("Vision System")]
		[Browsable(true)]
		public bool VisionHorizontialMirror
		{
			get{return m_bVisionMirrorX;}
			set{m_bVisionMirrorX = value;}
		}
		
		private bool	m_bVisionMirrorY = false;
		[CBaseProperty("VerticalMirror","VerticalMirrorDes")]
		[Browsable(true)]
		[CBasePropertyCategory("Vision System")]
		public bool VisionVerticalMirror
		{
			get{return m_bVisionMirrorY;}
			set{m_bVisionMirrorY = value;}
		}

		/// <summary>
		/// These are the default sizes. The getter hands out this array itself, so a caller editing
		/// its elements changes the settings directly. ReadXml replaces it with a new array sized
		/// to the number of tokens in the file.
		/// </summary>
		private double[] m_visionRects = {1.0, 2.0, 3.0, 4.0, 6.0};
		[CBasePropertyCategory("Vision System")]
		[CBaseProperty("VisionRange","VisionRangeDesc")]
		[Browsable(true)]
		public double[] VisionRectangleSizes
		{
			get{return m_visionRects;}
			set{m_visionRects = value;}
		}
		
		/// <summary>
		/// Defaults to 1 and is persisted as a plain integer under CameraOrientation.
		/// </summary>
		private int	m_CameraOrientation = 1;
		[CBasePropertyCategory("Vision System")]
		[CBaseProperty("CameraOrientation","CameraOrientationDesc")]
		[Browsable(true)]
		public int CameraOrientation
		{
			get{return m_CameraOrientation;}
			set{m_CameraOrientation = value;}
		}

		/// <summary>
		/// Persisted under VisionRectIndex and read back with Int32.Parse.
		/// </summary>
		private int m_lastselectedVisionRect = 0;
		/// <summary>
		/// For Internal usage
		/// </summary>
		[Browsable(false)]
		public int LastSelectedVisionRectIndex
		{
			get{return m_lastselectedVisionRect;}
			set{m_lastselectedVisionRect = value;}
		}

		
		/// <summary>
		/// This property has no setter, so the flag changes only when ReadXml reads an
		/// EnableDebugLog tag.
		/// </summary>
		private bool	m_EnableDebugLog		= false;
		[Browsable(false)]
		public bool EnableDebugLog
		{
			get{return m_EnableDebugLog;}
		}
		

		private bool	m_bEnableAxisControl	= false;
		[Browsable(false)]
		public bool EnableAxisControl
		{
			get{return m_bEnableAxisControl;}
			set{m_bEnableAxisControl = value;}
		}

		private bool	m_bEnableDeactivateLic = false;
		[Browsable(false)]
		public bool EnableDeactivateLic
		{
			get{return m_bEnableDeactivateLic;}
			set{m_bEnableDeactivateLic = value;}
		}

		/// <summary>
		/// These defaults stay when the file lacks a LaserType or computer configuration tag.
		/// LaserType is read-only in the grid but still settable from code, and the four series
		/// checks near the end switch on it.
		/// </summary>
		private ELaserType		m_eLaserType	    = ELaserType.DeepEngraver;
		private EComputerConfig m_eComputerCfg		= EComputerConfig.Single;
		[CBasePropertyCategory("LaserConfigCatagory")]
		[CBaseProperty("LaserType",			"LaserTypeDiscription")]
		[Browsable(true)]
		[ReadOnly(true)]
		public ELaserType LaserType
		{
			get{return m_eLaserType;}
			set{m_eLaserType = value;}
		}

		private bool m_bEnableLaserHISelection  = false;
		[Browsable(false)]
		public bool EnableLaserHISelection
		{
			get{return m_bEnableLaserHISelection;}
			set{m_bEnableLaserHISelection = value;}
		}

		/// <summary>
		/// This flag and the two lists below are persisted. The lists start empty with capacity 2,
		/// and ReadXml rebuilds them.
		/// </summary>
		private bool m_bEnableMultipleLaser	= false;
		[Browsable(false)]
		public bool EnableMultipleLasers
		{
			get { return m_bEnableMultipleLaser; }
			set { m_bEnableMultipleLaser = value;}
		}

		/// <summary>
		/// The getter returns the live list. ReadXml clears this same object in place, so a
		/// reference obtained earlier, or a list passed to the setter, has its contents replaced on
		/// load.
		/// </summary>
		List<string> multipleLaserIPs = new List<string>(2);

		[Browsable(false)]
		public List<string> MultipleLaserIPs
		{
			get { return multipleLaserIPs; }
			set { multipleLaserIPs = value; }
		}

		List<String> multipleLaserNames = new List<string>(2);

		[Browsable(false)]
		public List<String> MultipleLaserNames
		{
			get { return multipleLaserNames; }
			set { multipleLaserNames = value; }
		}
		[CBaseProperty("LaserAsmbly", "LaserAsmblyDiscription")]
		[CBasePropertyCategory("LaserConfigCatagory")]
		public EComputerConfig ComputerConfiguration
		{
			set{m_eComputerCfg = value;}
			get{return m_eComputerCfg;}
		}

		/// <summary>
		/// Both file names are stored and written exactly as given, with no folder attached here.
		/// </summary>
		private string m_zDefaultFilePath	= "Default.CMD";
		[CBaseProperty("DefaultCBN",		"DefaultCBNDiscription")]
		[CBasePropertyCategory("DefaultFileLocation")]
		public string DefaultCbnPath
		{
			set{m_zDefaultFilePath = value;}
			get{return m_zDefaultFilePath;}
		}

		private string m_zDateTable	= "DateTbl.out";
		[CBasePropertyCategory("DefaultFileLocation")]
		[CBaseProperty("DateTblPath",	"DateTblPathDiscription")]
		public string DateTablePath
		{
			set{m_zDateTable = value;}
			get{return m_zDateTable;}
		}

		/// <summary>
		/// Empty until a ProcessParameterLibrary tag is read or a value is set.
		/// </summary>
		private string m_zParameterLibrary	= "";
		[CBasePropertyCategory("DefaultFileLocation")]
		[CBaseProperty("ParameterLibraryPath", "ParameterLibraryPathDiscription")]
		public string ParameterLibrary
		{
			set{m_zParameterLibrary = value;}
			get{return m_zParameterLibrary;}
		}

		
		/// <summary>
		/// Both values are persisted. Current is a float, so ReadXml narrows the parsed double to
		/// float before storing it.
		/// </summary>
		private float m_dCurrent		    = 95.0F;
		private bool  m_bPercentageCurrent	= false;
		[CBaseProperty("PercentageCurrent",	"PercentageCurrentDiscription")]
		[CBasePropertyCategory("LaserConfigCatagory")]
		public bool IsPercentageCurrent
		{
			set{m_bPercentageCurrent = value;}
			get{return m_bPercentageCurrent;}
		}
		[CBasePropertyCategory("LaserConfigCatagory")]
		[CBaseProperty("Current",			"CurrentDiscription")]
		public float Current
		{
			set{m_dCurrent = value;}
			get{return m_dCurrent;}
		}

		/// <summary>
		/// These are the base dry-run extents, read-only in the grid. DryRunX1 and DryRunY1 return
		/// these values while their own fields are unset.
		/// </summary>
		private double m_nDryRunX		= 100.0;
		[CBasePropertyCategory("DrayRun")]
		[CBaseProperty("DryRunX",			"DryRunXDiscription")]
		[ReadOnly(true)]
		public double DryRunX
		{
			set{m_nDryRunX = value;}
			get{return m_nDryRunX;}
		}

		private double m_nDryRunY		= 100.0;
		[CBaseProperty("DryRunY",			"DryRunYDiscription")]
		[CBasePropertyCategory("DrayRun")]
		[ReadOnly(true)]
		public double DryRunY
		{
			set{m_nDryRunY = value;}
			get{return m_nDryRunY;}
		}
        
		
		/// <summary>
		/// This single field backs both LensSelected (a two-decimal string) and FieldSize (a
		/// double). Lens1 also falls back to it while unset.
		/// </summary>
		private double m_nFieldSize	        = 6.0;
		[CBasePropertyCategory("LaserFieldSize")]
		[ReadOnly(true)]
		[CBaseProperty("FieldSize",			"FieldSizeDiscription")]
		public string LensSelected
		{
			set { m_nFieldSize = (float)Convert.ToDouble(value); }
			// Always shows two decimals: 6 displays as 6.00 and 12.5 as 12.50.
			get { return string.Format("{0:0.00}", m_nFieldSize); }
		}

		/// <summary>
		/// Persisted under the element name OptionFile.FALIT_IR_INIT_TIMEOUT rather than one of
		/// this class's constants, and read back with int.Parse.
		/// </summary>
		private int  diodePumpControlerDelay = 300000;  // 300000 MS = 5 minutes
		[Browsable(false)]
		public int DiodePumpControlerDelay
		{
			set { diodePumpControlerDelay = value; }
			get { return diodePumpControlerDelay; }
		}

		/// <summary>
		/// The custom error correction flag and the lasing area width and height appear in the grid
		/// under the field size category, and all three are persisted. Width and height both start
		/// at 6.
		/// </summary>
		private bool	m_bCustomErrorCorrection = false;
		[CBasePropertyCategory("LaserFieldSize")]
		[CBaseProperty("EnableCustomErrorCorrection","EnableCustomErrorCorrectionDescription")]
		public bool CustomErrorCorrectionEnabled
		{
			set{m_bCustomErrorCorrection = value;}
			get{return m_bCustomErrorCorrection;}
		}

		private float	m_fLasingAreaHeight = 6.0f, m_fLasingAreaWidth = 6.0f;
		[CBasePropertyCategory("LaserFieldSize")]
		[CBaseProperty("LasingAreaX","LasingAreaXDescription")]
		public float WidthOfLasingArea
		{
			set{m_fLasingAreaWidth = value;}
			get{return m_fLasingAreaWidth;}
		}

		
		[CBasePropertyCategory("LaserFieldSize")]
		[CBaseProperty("LasingAreaY","LasingAreaYDescription")]
		public float HeightOfLasingArea
		{
			set{m_fLasingAreaHeight = value;}
			get{return m_fLasingAreaHeight;}
		}

		/// <summary>
		/// Hidden from the grid but persisted under AutoGenerateCMD.
		/// </summary>
		private bool	m_bAutoGenerateCMDfile = false;
		[Browsable(false)]
		public bool AutoGenErrorCorrectionCMDs
		{
			get{return m_bAutoGenerateCMDfile;}
			set{m_bAutoGenerateCMDfile = value;}
		}
        
		/// <summary>
		/// The HeNe scale factors are persisted under element names owned by OptionFile, and both
		/// start at 0.
		/// </summary>
		private double m_HeNeXScale  =0;
		private double m_HeNeYScale  =0;
		
		/// <summary>
		/// These are per-lens slots 1 to 3. For slot 1, a lens value of 0 and dry-run values of -1
		/// are sentinels meaning "use the base field size or dry-run extent". Slots 2 and 3 start
		/// with the same values, but their getters return them unchanged.
		/// </summary>
		private double m_nLens1		= 0.0;
		private double m_nDryRunX1	= -1.0;
		private double m_nDryRunY1	= -1.0;

		private double m_nLens2		= 0.0;
		private double m_nDryRunX2	= -1.0;
		private double m_nDryRunY2	= -1.0;
		
		private double m_nLens3		= 0.0;
		private double m_nDryRunX3	= -1.0;
		private double m_nDryRunY3	= -1.0;
		
		/// <summary>
		/// The lens in use, defaulting to 1. ReadXml parses it with Convert.ToInt16, so a stored
		/// value outside -32768..32767 throws OverflowException.
		/// </summary>
		private int    m_nCurrentLens	= 1;	
		/// <summary>
		/// DAC step counts for each lens slot. On DAC1 only, -1 means "use
		/// Defaults.Options.DacSteps".
		/// </summary>
		private int    m_nDAC1			= -1;
		private int    m_nDAC2		 	= -1;
		private int    m_nDAC3 			= -1;
		
		/// <summary>
		/// Calibration offsets: a base set plus one set per lens slot, each with X, Y and angle,
		/// once for the plain values and once for HeNe. All are persisted and all start at 0.
		/// </summary>
		private double m_Xoffset		= 0.0;
		private double m_Yoffset		= 0.0;
		private double m_HeNeXoffset	= 0.0;
		private double m_HeNeYoffset	= 0.0;
		private double m_HeNeAngleoffset= 0.0;
		private double m_Angleoffset 	= 0.0;

		private double m_Xoffset1		= 0.0;
		private double m_Yoffset1		= 0.0;
		private double m_Angleoffset1 	= 0.0;
		
		private double m_Xoffset2		= 0.0;
		private double m_Yoffset2		= 0.0;
		private double m_Angleoffset2 	= 0.0;

		private double m_Xoffset3		= 0.0;
		private double m_Yoffset3		= 0.0;
		private double m_Angleoffset3 	= 0.0;

		private double m_HeNeXoffset1	= 0.0;
		private double m_HeNeYoffset1	= 0.0;
		private double m_HeNeAngleoffset1= 0.0;

		private double m_HeNeXoffset2	= 0.0;
		private double m_HeNeYoffset2	= 0.0;
		private double m_HeNeAngleoffset2= 0.0;

		private double m_HeNeXoffset3	= 0.0;
		private double m_HeNeYoffset3	= 0.0;
		private double m_HeNeAngleoffset3= 0.0;
		
		
		/// <summary>
		/// Backing field of DacSize, persisted under DACSize.
		/// </summary>
		private int   m_nDACSize 		= 16;
		/// <summary>
		/// This field is static, so one collection is shared by every SystemSettings instance, and
		/// it is not written to XML.
		/// </summary>
		public static LensCollection m_LensCollection = new LensCollection();


		[Browsable(false)]
		public double Lens1
		{
			set { m_nLens1 = value; }
			// Example: with m_nLens1 = 0 and field size 6, the getter returns 6, and after Lens1 =
			// 10 it returns 10. WriteXml saves the raw field, so an unset slot is stored as 0 and
			// keeps following the field size after a reload.
			get { return (m_nLens1 == 0.0f ? m_nFieldSize : m_nLens1); }
		}
		
		[Browsable(false)]
		public double DryRunX1
		{
			set { m_nDryRunX1 = value; }
			// -1 means unset, and the base DryRunX is returned instead; with the defaults this
			// yields 100. DryRunY1 below applies the same rule to DryRunY.
			get { return (m_nDryRunX1 == -1.0f ? m_nDryRunX : m_nDryRunX1 ); }
		}

		[Browsable(false)]
		public double DryRunY1
		{
			set { m_nDryRunY1 = value; }
			get { return (m_nDryRunY1 == -1.0f ? m_nDryRunY : m_nDryRunY1 ); }
		}

		[Browsable(false)]
		public double Lens2
		{
			set { m_nLens2 = value; }
			// Slot 2 has no fallback, so when unset it reads as 0, and its dry-run extents below
			// read as -1. Slot 3 behaves the same way.
			get { return (m_nLens2); }
		}
		
		[Browsable(false)]
		public double DryRunX2
		{
			set { m_nDryRunX2 = value; }
			get { return (m_nDryRunX2); }
		}

		[Browsable(false)]
		public double DryRunY2
		{
			set { m_nDryRunY2 = value; }
			get { return (m_nDryRunY2) ; }
		}
		
		[Browsable(false)]
		public double Lens3
		{
			set { m_nLens3 = value; }
			get { return (m_nLens3); }
		}
		
		[Browsable(false)]
		public double DryRunX3
		{
			set { m_nDryRunX3 = value; }
			get { return (m_nDryRunX3); }
		}

		[Browsable(false)]
		public double DryRunY3
		{
			set { m_nDryRunY3 = value; }
			get { return (m_nDryRunY3) ; }
		}		
		

		[Browsable(false)]
		public int CurrentLens
		{
			// Plain value with no range check against the three slots.
			set { m_nCurrentLens = value; }
			get { return ( m_nCurrentLens ); }
		}
		
		[Browsable(false)]
		public int DAC1
		{
			set { m_nDAC1 = value; }
			// Example: a stored -1 returns Defaults.Options.DacSteps, while a stored 4096 returns
			// 4096. DAC2 and DAC3 return -1 unchanged when unset.
			get { return ( m_nDAC1 == -1 ? Defaults.Options.DacSteps : m_nDAC1 ) ; }
		}

		[Browsable(false)]
		public int DAC2
		{
			set { m_nDAC2 = value; }
			get { return ( m_nDAC2 ); }
		}

		[Browsable(false)]
		public int DAC3
		{
			set { m_nDAC3 = value; }
			get { return ( m_nDAC3 ) ; }
		}
		
		
		[Browsable(false)]
		public double HeNeXScale
		{
			// Plain pass-through. These and the offset properties below expose their fields with
			// no fallbacks.
			set { m_HeNeXScale = value; }
			get { return  ( m_HeNeXScale ) ; }
		}

		[Browsable(false)]
		public double HeNeYScale
		{
			set { m_HeNeYScale = value; }
			get { return ( m_HeNeYScale ) ; }
		}

		[Browsable(false)]
		public double XOffset
		{
			set { m_Xoffset = value; }
			get { return  ( m_Xoffset ) ; }
		}

		[Browsable(false)]
		public double XOffset1
		{
			set { m_Xoffset1 = value; }
			get { return  ( m_Xoffset1 ) ; }
		}

		[Browsable(false)]
		public double XOffset2
		{
			set { m_Xoffset2 = value; }
			get { return ( m_Xoffset2 ) ; }
		}

		[Browsable(false)]
		public double XOffset3
		{
			set { m_Xoffset3 = value; }
			get { return ( m_Xoffset3 ) ; }
		}

		[Browsable(false)]
		public double YOffset
		{
			set { m_Yoffset = value; }
			get { return  ( m_Yoffset ) ; }
		}

		[Browsable(false)]
		public double YOffset1
		{
			set { m_Yoffset1 = value; }
			get { return  ( m_Yoffset1 ) ; }
		}

		[Browsable(false)]
		public double YOffset2
		{
			set { m_Yoffset2 = value; }
			get { return  ( m_Yoffset2 ) ; }
		}

		[Browsable(false)]
		public double YOffset3
		{
			set { m_Yoffset3 = value; }
			get { return ( m_Yoffset3 ) ; }
		}
		
		[Browsable(false)]
		public double AngleOffset
		{
			set { m_Angleoffset = value; }
			get { return  ( m_Angleoffset ) ; }
		}

		[Browsable(false)]
		public double AngleOffset1
		{
			set { m_Angleoffset1 = value; }
			get { return  ( m_Angleoffset1 ) ; }
		}

		[Browsable(false)]
		public double AngleOffset2
		{
			set { m_Angleoffset2 = value; }
			get { return ( m_Angleoffset2 ) ; }
		}

		[Browsable(false)]
		public double AngleOffset3
		{
			set { m_Angleoffset3 = value; }
			get { return ( m_Angleoffset3 ) ; }
		}

		[Browsable(false)]
		public double HeNeXOffset
		{
			set { m_HeNeXoffset = value; }
			get { return  ( m_HeNeXoffset ) ; }
		}

		[Browsable(false)]
		public double HeNeXOffset1
		{
			set { m_HeNeXoffset1 = value; }
			get { return  ( m_HeNeXoffset1 ) ; }
		}

		[Browsable(false)]
		public double HeNeXOffset2
		{
			set { m_HeNeXoffset2 = value; }
			get { return  ( m_HeNeXoffset2 ) ; }
		}

		[Browsable(false)]
		public double HeNeXOffset3
		{
			set { m_HeNeXoffset3 = value; }
			get { return ( m_HeNeXoffset3 ) ; }
		}

		[Browsable(false)]
		public double HeNeYOffset
		{
			set { m_HeNeYoffset = value; }
			get { return ( m_HeNeYoffset ) ; }
		}

		[Browsable(false)]
		public double HeNeYOffset1
		{
			set { m_HeNeYoffset1 = value; }
			get { return ( m_HeNeYoffset1 ) ; }
		}

		[Browsable(false)]
		public double HeNeYOffset2
		{
			set { m_HeNeYoffset2 = value; }
			get { return ( m_HeNeYoffset2 ) ; }
		}

		[Browsable(false)]
		public double HeNeYOffset3
		{
			set { m_HeNeYoffset3 = value; }
			get { return ( m_HeNeYoffset3 ) ; }
		}

		[Browsable(false)]
		public double  HeNeAngleOffset
		{
			set { m_HeNeAngleoffset = value; }
			get { return ( m_HeNeAngleoffset ) ; }
		}

		[Browsable(false)]
		public double  HeNeAngleOffset1
		{
			set { m_HeNeAngleoffset1 = value; }
			get { return ( m_HeNeAngleoffset1 ) ; }
		}

		[Browsable(false)]
		public double  HeNeAngleOffset2
		{
			set { m_HeNeAngleoffset2 = value; }
			get { return ( m_HeNeAngleoffset2 ) ; }
		}

		[Browsable(false)]
		public double  HeNeAngleOffset3
		{
			set { m_HeNeAngleoffset3 = value; }
			get { return ( m_HeNeAngleoffset3 ) ; }
		}
		
		[CBasePropertyCategory("LaserConfigCatagory")]
		[CBaseProperty("FieldSize",			"FieldSizeDiscription")]
		[Browsable(false)]
		public double FieldSize
		{
			// Same field as LensSelected, but read and written at full double precision and hidden
			// from the grid.
			set{m_nFieldSize = value;}
			get{return m_nFieldSize;}
		}
		
		[CBasePropertyCategory("LaserConfigCatagory")]
		[CBaseProperty("InitialScreen",     "InitialScreenDiscription")]
		public EScreen InitialScreen
		{
			// Shown in the grid, persisted by enum name under InitialScreen, and set to
			// ControlCenter by the constructor.
			set{m_eScreen = value;}
			get{return m_eScreen;}
		}

		private bool	m_EnableMarkingPreview = true;
		[CBasePropertyCategory("LaserConfigCatagory")]
		[CBaseProperty("EnableMarkingPreview", "EnableMarkingPreviewDescription")]
		public bool EnableMarkingPreview
		{
			// Defaults to true and is persisted under EnableMarkingPreview.
			set {m_EnableMarkingPreview = value;}
			get {return m_EnableMarkingPreview;}
		}
		
		[Browsable(false)]
		[ReadOnly(true)]
		public bool IsSingleComputer
		{
			// True only for EComputerConfig.Single; every other configuration counts as not
			// single.
			get{return (m_eComputerCfg == EComputerConfig.Single);}
		}
		
		[Browsable(false)]
		public bool IsProWriterDSeriesLaser
		{
			get
			{
				bool bIsProWriterDSeriesLaser = false;
				// Only the enum members named in these cases count for this check. Every other
				// laser type, including members added to ELaserType later, returns false.
				switch (m_eLaserType)
				{
					case ELaserType.ProWriterDiode:		case ELaserType.ProWriterD10:
					case ELaserType.ProWriterD20:		case ELaserType.ProWriterD25:
					case ELaserType.ProWriterD50:		case ELaserType.ProWriterH15:
					case ELaserType.FALitD10:			case ELaserType.FALitD20:
					case ELaserType.FALitD25:			case ELaserType.FALitD50:
						bIsProWriterDSeriesLaser = true;
						break;
					default:
						break;
				}

				return bIsProWriterDSeriesLaser;
			}
		}
		
		[Browsable(false)]
		public bool IsProWriterSSeriesLaser
		{
			get
			{
				bool bIsProWriterSSeriesLaser = false;
				// Same pattern as the check above, with its own set of four laser types.
				switch (m_eLaserType)
				{
					case ELaserType.ProWriterS10:		case ELaserType.ProWriterS20:
					case ELaserType.ProWriterS30:		case ELaserType.ProWriterS40:
						bIsProWriterSSeriesLaser = true;
						break;
					default:
						break;
				}

				return bIsProWriterSSeriesLaser;
			}
		}
		
		[Browsable(false)]
		public bool IsProWriterDLSeriesLaser
		{
			get
			{
				bool bIsProWriterDLSeriesLaser = false;
				// Exactly one laser type satisfies this check.
				switch (m_eLaserType)
				{
					case ELaserType.ProWriterDL8:
						bIsProWriterDLSeriesLaser = true;
						break;
					default:
						break;
				}

				return bIsProWriterDLSeriesLaser;
			}
		}
		
		[Browsable(false)]
		public bool IsProWriterCSeriesLaser
		{
			get
			{
				bool bIsProWriterCSeriesLaser = false;
				// Seven laser types satisfy this check; all others return false.
				switch (m_eLaserType)
				{
					case ELaserType.Concorde:		case ELaserType.ProWriterCO2:
					case ELaserType.ProWriterC10:   case ELaserType.ProWriterC25:
					case ELaserType.ProWriterC50:   case ELaserType.ProWriterC80:
					case ELaserType.ProWriterCO2B:
						bIsProWriterCSeriesLaser = true;
						break;
					default:
						break;
				}

				return bIsProWriterCSeriesLaser;
			}
		}

		#region CFileSerial Methods

		// Methods

		public override void WriteXml(ref XmlTextWriter XmlWriter)
		{
			// Writes one element per persisted setting in a fixed order. Enums are written by
			// name, except the vision interface, and numbers and booleans use ToString, which
			// follows the current culture. A file is therefore read back correctly only under a
			// culture with the same decimal separator.
			XmlWriter.WriteElementString(LASER_TYPE,			m_eLaserType.ToString());
			XmlWriter.WriteElementString(DEFAULT_CBNPATH,		DefaultCbnPath);
			XmlWriter.WriteElementString(CURRENT,				m_dCurrent.ToString());
			XmlWriter.WriteElementString(B_PERCENTAGE_CURRENT,	m_bPercentageCurrent.ToString());
			XmlWriter.WriteElementString(DATE_TABLE,			m_zDateTable);
			XmlWriter.WriteElementString(DRY_RUN_X,			    m_nDryRunX.ToString());
			XmlWriter.WriteElementString(DRY_RUN_Y,			    m_nDryRunY.ToString());
			XmlWriter.WriteElementString(DAC_SIZE,				m_nDACSize.ToString());
			XmlWriter.WriteElementString(FIELD_SIZE,			m_nFieldSize.ToString());
			// The diode pump delay and the two HeNe scales use element names defined on
			// OptionFile.
			XmlWriter.WriteElementString(OptionFile.FALIT_IR_INIT_TIMEOUT,    diodePumpControlerDelay.ToString());

			XmlWriter.WriteElementString(CURRENT_LENS,			m_nCurrentLens.ToString());
			// The raw lens, dry-run and DAC fields are written rather than the property values, so
			// the sentinels 0 and -1 survive the round trip.
			XmlWriter.WriteElementString(LENS_1,				m_nLens1.ToString());
			XmlWriter.WriteElementString(LENS_2,				m_nLens2.ToString());
			XmlWriter.WriteElementString(LENS_3,				m_nLens3.ToString());
			
			XmlWriter.WriteElementString(DRY_RUN_X1,			m_nDryRunX1.ToString());
			XmlWriter.WriteElementString(DRY_RUN_Y1,			m_nDryRunY1.ToString());
			XmlWriter.WriteElementString(DRY_RUN_X2,			m_nDryRunX2.ToString());
			XmlWriter.WriteElementString(DRY_RUN_Y2,			m_nDryRunY2.ToString());
			XmlWriter.WriteElementString(DRY_RUN_X3,			m_nDryRunX3.ToString());
			XmlWriter.WriteElementString(DRY_RUN_Y3,			m_nDryRunY3.ToString());
			
			XmlWriter.WriteElementString(DRYRUNSPEED,           m_dDryRunSpeed.ToString());
			XmlWriter.WriteElementString(DRYRUNCHECKED,         m_bDryRunChecked.ToString());

			XmlWriter.WriteElementString(DAC_1,					m_nDAC1.ToString());
			XmlWriter.WriteElementString(DAC_2,					m_nDAC2.ToString());
			XmlWriter.WriteElementString(DAC_3,					m_nDAC3.ToString());

			XmlWriter.WriteElementString(OptionFile.HENE_XSCALE,		m_HeNeXScale.ToString());
			XmlWriter.WriteElementString(OptionFile.HENE_YSCALE,		m_HeNeYScale.ToString());

			XmlWriter.WriteElementString(XOFFSET,				m_Xoffset.ToString());
			XmlWriter.WriteElementString(YOFFSET,				m_Yoffset.ToString());
			XmlWriter.WriteElementString(HENEXOFFSET,			m_HeNeXoffset.ToString());
			XmlWriter.WriteElementString(HENEYOFFSET,			m_HeNeYoffset.ToString());
			XmlWriter.WriteElementString(ANGLEOFFSET,			m_Angleoffset.ToString());
			XmlWriter.WriteElementString(HENEANGLEOFFSET,		m_HeNeAngleoffset.ToString());
			
			XmlWriter.WriteElementString(XOFFSET1,				m_Xoffset1.ToString());
			XmlWriter.WriteElementString(YOFFSET1,				m_Yoffset1.ToString());
			XmlWriter.WriteElementString(HENEXOFFSET1,			m_HeNeXoffset1.ToString());
			XmlWriter.WriteElementString(HENEYOFFSET1,			m_HeNeYoffset1.ToString());
			XmlWriter.WriteElementString(ANGLEOFFSET1,			m_Angleoffset1.ToString());
			XmlWriter.WriteElementString(HENEANGLEOFFSET1,		m_HeNeAngleoffset1.ToString());

			XmlWriter.WriteElementString(XOFFSET2,				m_Xoffset2.ToString());
			XmlWriter.WriteElementString(YOFFSET2,				m_Yoffset2.ToString());
			XmlWriter.WriteElementString(HENEXOFFSET2,			m_HeNeXoffset2.ToString());
			XmlWriter.WriteElementString(HENEYOFFSET2,			m_HeNeYoffset2.ToString());
			XmlWriter.WriteElementString(ANGLEOFFSET2,			m_Angleoffset2.ToString());
			XmlWriter.WriteElementString(HENEANGLEOFFSET2,		m_HeNeAngleoffset2.ToString());

			XmlWriter.WriteElementString(XOFFSET3,				m_Xoffset3.ToString());
			XmlWriter.WriteElementString(YOFFSET3,				m_Yoffset3.ToString());
			XmlWriter.WriteElementString(HENEXOFFSET3,			m_HeNeXoffset3.ToString());
			XmlWriter.WriteElementString(HENEYOFFSET3,			m_HeNeYoffset3.ToString());
			XmlWriter.WriteElementString(ANGLEOFFSET3,			m_Angleoffset3.ToString());
			XmlWriter.WriteElementString(HENEANGLEOFFSET3,		m_HeNeAngleoffset3.ToString());

			XmlWriter.WriteElementString(SCREEN,				m_eScreen.ToString());
			XmlWriter.WriteElementString(COMPUTER_CFG,			m_eComputerCfg.ToString());

			XmlWriter.WriteElementString(PROCESSLIBRARY,		m_zParameterLibrary);
			XmlWriter.WriteElementString(APPCONFIG,				m_AppConfig.ToString());
		
			XmlWriter.WriteElementString(ENABLEVISION,			m_EnableVision.ToString());
			// Written as the enum's integer, which matches the int.Parse and cast in ReadXml.
			XmlWriter.WriteElementString(VISIONINTERFACETYPE,	((int)m_eVisionInterface).ToString());
			XmlWriter.WriteElementString(HI_RES_VISION,			m_bHighResVision.ToString());
			XmlWriter.WriteElementString(ENABLEDEBUGLOG,		m_EnableDebugLog.ToString());
			XmlWriter.WriteElementString(ENABLEAXISCONTROL,		m_bEnableAxisControl.ToString());
			XmlWriter.WriteElementString(ENABLEVISIONMIRRORX,	m_bVisionMirrorX.ToString());
			XmlWriter.WriteElementString(ENABLEVISIONMIRRORY,	m_bVisionMirrorY.ToString());
			XmlWriter.WriteElementString(CAMERAORIENTATION,		m_CameraOrientation.ToString());
			// Joins the sizes with single spaces: {1, 2, 3, 4, 6} becomes "1 2 3 4 6". The
			// empty-string test identifies the first item, so no leading space is written.
			string visionRectValues = "";
			for(int i= 0;i<m_visionRects.Length;i++)
			{
				if(visionRectValues == "")
				{
					visionRectValues = m_visionRects[i].ToString();
				}
				else
				{
					visionRectValues = visionRectValues + " "  + m_visionRects[i].ToString();
				}
			}
			XmlWriter.WriteElementString(VISION_RECTVALUES,		visionRectValues);
			XmlWriter.WriteElementString(VISION_RECTINDEX,		m_lastselectedVisionRect.ToString());
			XmlWriter.WriteElementString(CUSTOM_ERROR_CORRECTION_FLAG,m_bCustomErrorCorrection.ToString());
			XmlWriter.WriteElementString(LASINGAREA_HEIGHT,		m_fLasingAreaHeight.ToString());
			XmlWriter.WriteElementString(LASINGAREA_WIDTH,		m_fLasingAreaWidth.ToString());
			XmlWriter.WriteElementString(AUTOGENERATECMDON,		m_bAutoGenerateCMDfile.ToString());

			// This value comes from the shared Defaults object rather than a field of this class.
			XmlWriter.WriteElementString(AVAILABLE_XY_TABLE, Defaults.XYTableAvailable.ToString());
			XmlWriter.WriteElementString(ENABLE_LASERHI_SELECTION, m_bEnableLaserHISelection.ToString());
			XmlWriter.WriteElementString( ENABLEMARKINGPREVIEW, m_EnableMarkingPreview.ToString());
			XmlWriter.WriteElementString( ENABLELICDEACTIVATE, m_bEnableDeactivateLic.ToString());
			XmlWriter.WriteElementString( ENABLE_MULTIPLE_LASER, m_bEnableMultipleLaser.ToString());

			// IP entries are joined the same way as the rectangle sizes; an empty list writes an
			// empty element.
			string strIPList = "";
			for (int i = 0; i < multipleLaserIPs.Count; i++)
			{
				if (strIPList == "")
				{
					strIPList = multipleLaserIPs[i].ToString();
				}
				else
				{
					strIPList = strIPList + " " + multipleLaserIPs[i].ToString();
				}
			}
			XmlWriter.WriteElementString(MULTIPLE_LASER_IP_LIST, strIPList);

			// Names are joined with single spaces, so a name containing a space cannot be told
			// apart from two names when read back.
			string strNames = "";
			for (int i = 0; i < multipleLaserNames.Count; i++)
			{
				if (strNames == "")
				{
					strNames = multipleLaserNames[i].ToString();
				}
				else
				{
					strNames = strNames + " " + multipleLaserNames[i].ToString();
				}
			}
			XmlWriter.WriteElementString(MULTIPLE_LASER_NAMES_LIST, strNames);

		}

		/// <summary>
		/// Reads every known tag back into its field. A tag whose ReadTag result is null leaves its
		/// field at its current value, except the two laser lists, which are always cleared first.
		/// </summary>
		public override void ReadXml(XmlTextReader XmlReader)
		{
			try
			{
				// The whole reader is loaded into the base class document before any tag is looked
				// up, so element order in the file does not matter.
				GetXmlDoc().Load(XmlReader);

				string strTemp = ReadTag(LASER_TYPE);
				// Enum.Parse is case-sensitive and throws for a name ELaserType does not define,
				// and that ends the whole read.
				if (strTemp != null)
					m_eLaserType = (ELaserType) Enum.Parse(m_eLaserType.GetType(), strTemp);
				
				strTemp = ReadTag(DEFAULT_CBNPATH);
				if (strTemp != null)
					m_zDefaultFilePath = strTemp;

				strTemp = ReadTag(CURRENT);
				// Parsed as a double and narrowed to float to match the field.
				if (strTemp != null)
					m_dCurrent= (float)Convert.ToDouble(strTemp);

				strTemp = ReadTag(B_PERCENTAGE_CURRENT);
				if (strTemp != null)
					m_bPercentageCurrent = Convert.ToBoolean(strTemp);

				strTemp = ReadTag(DATE_TABLE);
				if (strTemp != null)
					m_zDateTable= strTemp;
				
				strTemp = ReadTag(DRY_RUN_X);
				if (strTemp != null)
					m_nDryRunX = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(DRY_RUN_Y);
				if (strTemp != null)
					m_nDryRunY = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(DAC_SIZE);
				if (strTemp != null)
					m_nDACSize = Convert.ToInt32(strTemp);
				
				strTemp = ReadTag(FIELD_SIZE);
				if (strTemp != null)
					m_nFieldSize = Convert.ToDouble(strTemp);

				strTemp = ReadTag(OptionFile.FALIT_IR_INIT_TIMEOUT);
				// int.Parse rejects text with decimals, and like every parse here its exception
				// stops the remaining tags from being read.
				if (strTemp != null)
					diodePumpControlerDelay = int.Parse(strTemp);

				strTemp = ReadTag(OptionFile.HENE_XSCALE);
				if (strTemp != null)
					m_HeNeXScale = double.Parse(strTemp);

				strTemp = ReadTag(OptionFile.HENE_YSCALE);
				if (strTemp != null)
					m_HeNeYScale = double.Parse(strTemp);
				
				strTemp = ReadTag(CURRENT_LENS);
				// The value is converted to short and then widened into the int field.
				if (strTemp != null)
					m_nCurrentLens = Convert.ToInt16(strTemp);
				
				strTemp = ReadTag(LENS_1);
				if (strTemp != null)
					m_nLens1 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(LENS_2);
				if (strTemp != null)
					m_nLens2 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(LENS_3);
				if (strTemp != null)
					m_nLens3 = Convert.ToDouble(strTemp);

				strTemp = ReadTag(DRY_RUN_X1);
				if (strTemp != null)
					m_nDryRunX1 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(DRY_RUN_Y1);
				if (strTemp != null)
					m_nDryRunY1 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(DRY_RUN_X2);
				if (strTemp != null)
					m_nDryRunX2 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(DRY_RUN_Y2);
				if (strTemp != null)
					m_nDryRunY2 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(DRY_RUN_X3);
				if (strTemp != null)
					m_nDryRunX3 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(DRY_RUN_Y3);
				if (strTemp != null)
					m_nDryRunY3 = Convert.ToDouble(strTemp);

				strTemp = ReadTag(DRYRUNSPEED);
				if (strTemp != null)
					m_dDryRunSpeed = Convert.ToDouble(strTemp);

				strTemp = ReadTag(DRYRUNCHECKED);
				if (strTemp != null)
					m_bDryRunChecked = Boolean.Parse(strTemp);

				strTemp = ReadTag(DAC_1);
				if (strTemp != null)
					m_nDAC1 = Convert.ToInt32(strTemp);
				
				strTemp = ReadTag(DAC_2);
				if (strTemp != null)
					m_nDAC2 = Convert.ToInt32(strTemp);
				
				strTemp = ReadTag(DAC_3);
				if (strTemp != null)
					m_nDAC3 = Convert.ToInt32(strTemp);

				strTemp = ReadTag(XOFFSET);
				if (strTemp != null)
					m_Xoffset = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(YOFFSET);
				if (strTemp != null)
					m_Yoffset = Convert.ToDouble(strTemp);

				strTemp = ReadTag(HENEXOFFSET);
				if (strTemp != null)
					m_HeNeXoffset = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEYOFFSET);
				if (strTemp != null)
					m_HeNeYoffset = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(ANGLEOFFSET);
				if (strTemp != null)
					m_Angleoffset = Convert.ToDouble(strTemp);

				strTemp = ReadTag(HENEANGLEOFFSET);
				if (strTemp != null)
					m_HeNeAngleoffset = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(XOFFSET1);
				if (strTemp != null)
					m_Xoffset1 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(YOFFSET1);
				if (strTemp != null)
					m_Yoffset1 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEXOFFSET1);
				if (strTemp != null)
					m_HeNeXoffset1 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEYOFFSET1);
				if (strTemp != null)
					m_HeNeYoffset1 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(ANGLEOFFSET1);
				if (strTemp != null)
					m_Angleoffset1 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEANGLEOFFSET1);
				if (strTemp != null)
					m_HeNeAngleoffset1 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(XOFFSET2);
				if (strTemp != null)
					m_Xoffset2 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(YOFFSET2);
				if (strTemp != null)
					m_Yoffset2 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEXOFFSET2);
				if (strTemp != null)
					m_HeNeXoffset2 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEYOFFSET2);
				if (strTemp != null)
					m_HeNeYoffset2 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(ANGLEOFFSET2);
				if (strTemp != null)
					m_Angleoffset2 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEANGLEOFFSET2);
				if (strTemp != null)
					m_HeNeAngleoffset2 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(XOFFSET3);
				if (strTemp != null)
					m_Xoffset3 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(YOFFSET3);
				if (strTemp != null)
					m_Yoffset3 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEXOFFSET3);
				if (strTemp != null)
					m_HeNeXoffset3 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEYOFFSET3);
				if (strTemp != null)
					m_HeNeYoffset3 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(ANGLEOFFSET3);
				if (strTemp != null)
					m_Angleoffset3 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(HENEANGLEOFFSET3);
				if (strTemp != null)
					m_HeNeAngleoffset3 = Convert.ToDouble(strTemp);
				
				strTemp = ReadTag(SCREEN);
				// The initial screen and computer configuration are parsed by enum name, matching
				// how WriteXml wrote them.
				if (strTemp != null)
					m_eScreen = (EScreen) Enum.Parse(m_eScreen.GetType(), strTemp);
				
				strTemp = ReadTag(COMPUTER_CFG);
				if (strTemp != null)
					m_eComputerCfg = (EComputerConfig) Enum.Parse(m_eComputerCfg.GetType(), strTemp);

				strTemp = ReadTag(PROCESSLIBRARY);
				if (strTemp != null)
					m_zParameterLibrary = strTemp;
				
				strTemp = ReadTag(APPCONFIG);
				if (strTemp != null)
					m_AppConfig =(EAppConfig) Enum.Parse(m_AppConfig.GetType(),strTemp);
				
				strTemp = ReadTag(ENABLEVISION);
				// Assigns the field directly, bypassing the confirmation and restart dialogs in
				// the EnableVision setter.
				if (strTemp != null)
					m_EnableVision = Boolean.Parse(strTemp);

				strTemp = ReadTag(VISIONINTERFACETYPE);
				// Casts the stored integer to the enum, so an integer with no named member is
				// accepted as it is.
				if (strTemp != null)
					m_eVisionInterface = (EVisionInterfaceType)int.Parse(strTemp);

				strTemp = ReadTag(HI_RES_VISION);
				if (strTemp != null)
					m_bHighResVision = Boolean.Parse(strTemp);

				strTemp = ReadTag(ENABLEDEBUGLOG);
				// This is the only place where EnableDebugLog can change.
				if (strTemp != null)
					m_EnableDebugLog = Boolean.Parse(strTemp);

				strTemp = ReadTag(ENABLEVISIONMIRRORX);
				if (strTemp != null)
					m_bVisionMirrorX = Boolean.Parse(strTemp);

				strTemp = ReadTag(ENABLEVISIONMIRRORY);
				if (strTemp != null)
					m_bVisionMirrorY = Boolean.Parse(strTemp);

				strTemp = ReadTag(CAMERAORIENTATION);
				if (strTemp != null)
					m_CameraOrientation = Int32.Parse(strTemp);				
				
				strTemp = ReadTag(ENABLEAXISCONTROL);
				if (strTemp != null)
					m_bEnableAxisControl = Boolean.Parse(strTemp);

				strTemp = ReadTag(CUSTOM_ERROR_CORRECTION_FLAG);
				if (strTemp != null)
					m_bCustomErrorCorrection = Boolean.Parse(strTemp);

				strTemp = ReadTag(LASINGAREA_HEIGHT);
				if (strTemp != null)
					m_fLasingAreaHeight = Single.Parse(strTemp);

				strTemp = ReadTag(LASINGAREA_WIDTH);
				if (strTemp != null)
					m_fLasingAreaWidth = Single.Parse(strTemp);

				strTemp = ReadTag(AUTOGENERATECMDON);
				if (strTemp != null)
					m_bAutoGenerateCMDfile = Boolean.Parse(strTemp);

				strTemp = ReadTag(VISION_RECTVALUES);
				if(strTemp != null)
				{
					// Splits on single spaces and allocates the array at the token count. With
					// only AllowDecimalPoint, a token with a sign or thousands separator throws;
					// "1 2.5 6" yields {1, 2.5, 6}.
					string	[] visionRectValues = strTemp.Split(' ');
					m_visionRects = new double[visionRectValues.Length];

					for(int i = 0;i<visionRectValues.Length;i++)
					{
						m_visionRects[i] = Double.Parse(visionRectValues[i], System.Globalization.NumberStyles.AllowDecimalPoint);
					}
				}

				strTemp = ReadTag(VISION_RECTINDEX);
				if (strTemp != null)
					m_lastselectedVisionRect = Int32.Parse(strTemp);

				strTemp = ReadTag(AVAILABLE_XY_TABLE);
				// Writes to the shared Defaults object, so loading these settings changes that
				// flag for everything else that reads it.
				if (strTemp != null)
					Defaults.XYTableAvailable = Boolean.Parse(strTemp);

				strTemp = ReadTag(ENABLE_LASERHI_SELECTION);
				if (strTemp != null)
					m_bEnableLaserHISelection = Boolean.Parse(strTemp);

				strTemp = ReadTag(ENABLEMARKINGPREVIEW);
				if (strTemp != null)
					m_EnableMarkingPreview = Boolean.Parse(strTemp);

				strTemp = ReadTag(ENABLELICDEACTIVATE);
				if (strTemp != null)
					m_bEnableDeactivateLic = Boolean.Parse(strTemp);

				strTemp = ReadTag(ENABLE_MULTIPLE_LASER);
				if (strTemp != null)
					m_bEnableMultipleLaser = Boolean.Parse(strTemp);
				
				strTemp = ReadTag(MULTIPLE_LASER_IP_LIST);

				// The list is cleared before the tag is checked, so a file without
				// MultipleLaserIPs leaves it empty rather than keeping entries from an earlier
				// load. The names list below is handled the same way.
				multipleLaserIPs.Clear();
				if (strTemp != null)
				{
					string[] listIPAddresses = strTemp.Split(' ');
					for (int i = 0; i < listIPAddresses.Length; i++)
					{
						// Each token is trimmed and added in file order: "a b" gives the two
						// entries "a" and "b".
						multipleLaserIPs.Add(listIPAddresses[i].Trim());
					}
				}

				multipleLaserNames.Clear();

				strTemp = ReadTag(MULTIPLE_LASER_NAMES_LIST);
				if (strTemp != null)
				{
					string[] listNames = strTemp.Split(' ');
					for (int i = 0; i < listNames.Length; i++)
					{
						multipleLaserNames.Add(listNames[i].Trim());
					}
				}
			}
			
			catch (Exception e)
			{
				// Any failure, whether loading the document or a single parse, ends up here.
				// Fields assigned before the failure keep their new values, later ones keep their
				// old values, and the rethrown exception carries only the message, not the
				// original type or stack trace.
				Console.WriteLine(e.Message);
				throw new Exception(e.Message);
			}
			finally
			{
				// Runs on success and on failure, so the reader passed in is always closed by the
				// time ReadXml returns or throws.
				XmlReader.Close();
			}
		}
		#endregion
	}
}
