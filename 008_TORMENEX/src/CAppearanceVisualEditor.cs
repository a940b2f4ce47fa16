using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace TORMENEX
{
	/// <summary>
	/// Appearance settings of the visual editor.
	/// </summary>
	public class CAppearanceVisualEditor : CBaseProperty
	{
		/// <summary>
		/// Background color at Drawing Module
		/// </summary>
        public const string DRAWING_BACKGROUND_COLOR = "DrawingBackgroundColor";
		/// <summary>
		/// Grid Line Color
		/// </summary>
        public const string DRAWING_GRID_COLOR = "DrawingGridColor";
		/// <summary>
		/// Background color of property exploer
		/// </summary>
        public const string PROPERTY_BACKGROUND_COLOR = "PropertyBackgroundColor";
		/// <summary>
		/// TAG that hold the grid snap angle value.
		/// </summary>
        public const string PROPERTY_SNAP_ANGLE = "PropertySnapAngle";
		/// <summary>
		/// TAG that determine if layer origin should be shown
		/// </summary>
        public const string PROPERTY_SHOW_LAYER_ORIGIN = "PropertyShowLayerOrigin";
		/// <summary>
		/// TAG That holds that drawing grid size
		/// </summary>
        public const string DRAWING_GRID_SIZE = "DrawingGridSize";
		/// <summary>
		/// TAG That holds the custom grids size value
		/// </summary>
        public const string CUSTOM_GRID_SIZE = "CustomGridSizeValue";
		/// <summary>
		/// TAG That holds the nudge size
		/// </summary>
        public const string NUDGE_SIZE = "NudgeSize";
		/// <summary>
		/// TAG That holds the paste offset size
		/// </summary>
        public const string PASTE_OFFSET_SIZE = "PasteOffsetSize";
		/// <summary>
		/// Text Color of the Property Explore
		/// </summary>
        public const string PROPERTY_TEXT_COLOR = "PropertyTextColor";
		/// <summary>
		/// Project Explorer Background Color
		/// </summary>
        public const string PROJECT_BACKGROUND_COLOR = "ProjectBackgroundColor";
		/// <summary>
		/// Project Explorer Text Color
		/// </summary>
        public const string PROJECT_TEXT_COLOR = "ProjectTextColor";
		/// <summary>
		/// Simulator background color
		/// </summary>
        public const string SIMULATOR_BACKGROUND_COLOR = "SimulatorBackgroundColor";
		/// <summary>
		/// Glue color
		/// </summary>
        public const string CANVAS_GLUE_COLOR = "GlueColor";
		/// <summary>
		/// color of grid in simulator
		/// </summary>
        public const string SIMULATOR_GRID_COLOR = "SimulatorGridColor";
		/// <summary>
		/// Scale of simulation color
		/// </summary>
        public const string SIMULATOR_SCALE_COLOR = "SimulatorScaleColor";
		/// <summary>
		/// Scale of simulation text color
		/// </summary>
        public const string SIMULATOR_SCALE_TEXT_COLOR = "SimulatorScaleTextColor";
		/// <summary>
		/// TAG Holds the logo file threshold from LMF to LMS file feature value
		/// </summary>
        public const string LOGO_FILE_THRESHOLD = "LogoFileThreshold";
		/// <summary>
		/// TAG Holds the limit for number of drawing lines, polylines etc
		/// </summary>
        public const string LOGO_LINES_LIMIT = "LogoLinesLimit";
		/// <summary>
		/// TAG Holds the chunk size for a make logo lines greater than that value to logo file
		/// </summary>
        public const string LOGO_CHUNK_SIZE = "LogoChunkSize";
		/// <summary>
		/// TAG Holds the logosizelimitfornoG1statements
		/// </summary>
        public const string LOGO_LASING_THRESHOLD = "LogoLasingThreshold";
		/// <summary>
		/// TAG that holds the ShowQuality value
		/// </summary>
        public const string SHOW_QUALITY = "ShowQuality";

		/// <summary>
		/// TAG that holds the ShowDryRunAlignRun
		/// </summary>
        public const string SHOW_DRY_RUN_ALIGN_RUN = "ShowDryRunAlignRun";
		/// <summary>
		/// TAG that holds the value to load the last opened file on software start
		/// </summary>
        public const string LAST_OPENED_FILE = "OpenLastOpenedFile";
		/// <summary>
		/// TAG Holds the last used units of LaserMARK Software. 
		/// </summary>
        public const string LAST_USED_UNITS = "LastUsedUnits";
		/// <summary>
		/// TAG Holds the last used converter mode of LaserMARK Software. 
		/// </summary>
        public const string GCU_MODE = "GConversionMode";
		/// <summary>
		/// TAG that holds the ShowGSLogo value
		/// </summary>
        public const string SHOW_GSLOGO = "ShowGSLogo";
		/// <summary>
		/// TAG That holds the ShowLogoOptimizer
		/// </summary>
        public const string SHOW_LogoOptimizer = "ShowLogoOptimizer";
		/// <summary>
		/// TAG that holds ShowQuickEC
		/// </summary>
        public const string SHOW_QuickEC = "ShowQuickEC";

		/// <summary>
		/// Tag that holds show/hide display AlignRun setting
		/// </summary>
        public const string SHOW_AUTO_ALIGNRUN = "ShowAutoAlignRun";

		/// <summary>
		/// TAG Holds the value of EnableCharSpaceCCToCC
		/// </summary>
        public const string ENABLE_CHARSPACE_CCTOCC = "EnableCharSpaceCCToCC";

		/// <summary>
		/// TAG that holds the value EnableSNOPreview
		/// </summary>
        private const string ENABLE_SNOPREVIEW = "EnableSNOPreview";

		/// <summary>
		/// TAG Holds the value of Font Folder list that to be shown in font control
		/// </summary>
        public const string FONT_FOLDERLIST = "FolderList";

		/// <summary>
		/// TAG that holds the value of simulator cross hair color
		/// </summary>
        private const string SIMULATOR_CROSSHAIR_COLOR = "SimulatorCrosshairColor";
		/// <summary>
		/// TAG that holds the value of auto gen include CMD
		/// </summary>
        private const string AUTOGEN_INCLUDABLE_CMD = "AutoGenIncludableCMD";
		
		/// <summary>
		/// TAG that holds the value of auto gen geometric CMD
		/// </summary>
        private const string AUTOGEN_GEOMETRIC_CMD = "AutoGenGeometricCMD";
		/// <summary>
		/// TAG for simulator digital inputs
		/// </summary>
        private const string SIM_DIGITAL_INPUTS = "SimDigitalInputs";
		/// <summary>
		/// TAG for simulator digital output
		/// </summary>
        private const string SIM_DIGITAL_OUTPUTS = "SimDigitalOutputs";
		/// <summary>
		/// TAG for simulator serial inputs
		/// </summary>
        private const string SIM_SERIAL_INPUTS = "SimSerialInputs";
		/// <summary>
		/// TAG for simulator serial output
		/// </summary>
        private const string SIM_SERIAL_OUTPUTS = "SimSerialOutputs";
		/// <summary>
		/// Backgound color of Drawing screen
		/// </summary>
        private Color m_DrawingBkgColor;
		/// <summary>
		/// Grid color of drawing screen
		/// </summary>
        private Color m_DrawingGridColor;
		/// <summary>
		/// Background color of property explore
		/// </summary>
        private Color m_PropertyBkgColor;
		/// <summary>
		/// Text color of Property Explore
		/// </summary>
        private Color m_PropertyTextColor;
		/// <summary>
		/// Background color of project explore
		/// </summary>
        private Color m_ProjectBkgColor;
		/// <summary>
		/// Text Color of Project Explore
		/// </summary>
        private Color m_ProjectTextColor;
		/// <summary>
		/// Simulator Backgound color
		/// </summary>
        private Color m_SimBkgColor = Color.Black;
		/// <summary>
		/// Simulator Grid Color
		/// </summary>
        private Color m_SimGridColor = Color.FromArgb(60, 60, 60);
		/// <summary>
		/// Simulator Move color
		/// </summary>
        private Color simulatorMoveColor = Color.FromArgb(120, 120, 120);
		/// <summary>
		/// Simulator Draw color
		/// </summary>
        private Color simulatorDrawColor = Color.Yellow;
		/// <summary>
		/// Simulator Cross Hair color
		/// </summary>
        private Color simulatorCrosshairColor = Color.LightGray;
		/// <summary>
		/// Glue Color
		/// </summary>
        private Color canvasGlueColor = Color.FromArgb(128, 128, 128);
		/// <summary>
		/// divider position at Property and Drawing module
		/// </summary>
        private int m_PD_SplitPosition;
		/// <summary>
		/// divider position at property and project module
		/// </summary>
        private int m_PP_SplitPosition;
		/// <summary>
		/// divider position at Drawing and Help module
		/// </summary>
        private int m_DH_SplitPosition;
		/// <summary>
		/// Simulator digital input status
		/// </summary>
        private ESimIOStatus m_SimDigitalInputs = ESimIOStatus.Simulate;
		/// <summary>
		/// Simulator Digital output status
		/// </summary>
        private ESimIOStatus m_SimDigitalOutputs = ESimIOStatus.Simulate;
		/// <summary>
		/// Simulator Serial input
		/// </summary>
        private ESimIOStatus m_SimSerialInputs = ESimIOStatus.Simulate;
		/// <summary>
		/// Simulator Serial output
		/// </summary>
        private ESimIOStatus m_SimSerialOutputs = ESimIOStatus.Simulate;
		/// <summary>
		/// Threhsold of converting file from LMF to LMS file
		/// </summary>
        private long m_LogoFileThreshold = 500;
		/// <summary>
		/// Limit of number of lines, polylines etc
		/// </summary>
        private long m_LogoLinesLimit = 10000;
		/// <summary>
		/// Chunk size of drawing items to be added in file instead if one logo. used when number of line 
		/// are greater than m_LogoLinesLimit
		/// </summary>
        private long m_LogoChunkSize = 1000;
		/// <summary>
		/// threshold value of number of lines to skip complete logo as "P" statement only.
		/// </summary>
        private long m_LogoLasingThreshold = 1000;
		/// <summary>
		/// this is the snap angle
		/// </summary>
        private double m_DrawingGridSnapAngle = 30;
        /// <summary>
        /// This flag is off until a configuration file or the user turns it on.
        /// </summary>
        private bool m_ShowLayerOrigin = false;
        /// <summary>
        /// This flag is saved and read like the others, but through its property rather than the
        /// field.
        /// </summary>
        private bool m_ShowDryRunAlignRun = false;

        /// <summary>
        /// This flag starts true, so the last opened file is loaded at start-up unless the
        /// configuration turns it off.
        /// </summary>
        private bool m_bStartUpLMSFile = true;
		/// <summary>
		/// Drawing grid size
		/// </summary>
        private EGridSizes m_DrawingGridSize = EGridSizes.Medium;
		/// <summary>
		/// This is the custom grid size value
		/// </summary>
        private double m_GridSize = 0.25;
		/// <summary>
		/// Nudge Size
		/// </summary>
        private double m_Nudge = 0.25;
		/// <summary>
		/// Paste Offset
		/// </summary>
        private double m_PasteOffset = 0.1;
		/// <summary>
		/// Last used units of LaserMARK Software. 
		/// </summary>
        private EUnits m_lastUsedUnits = EUnits.Inch;
		/// <summary>
		/// Last used converter mode of LaserMARK Software. 
		/// </summary>
        private EGCUMode m_GCUConversionmode = EGCUMode.Default;
        /// <summary>
        /// Both CMD generation options start off.
        /// </summary>
        private bool autoGenIncludableCMD = false;
        private bool autoGenGeometricCMD = false;
        /// <summary>
        /// This is created in the constructor and bound to this instance.
        /// </summary>
        private SimulatorPropertyHelper simHelper;
        /// <summary>
        /// Fields not set here keep their initializers, which ReadXml may override tag by tag.
        /// </summary>
        public CAppearanceVisualEditor()
        {
            // The drawing background is the only panel color given a value here. The other panel
            // colors keep the default Color value until ReadXml or a setter assigns one.
            m_DrawingBkgColor = Color.FromArgb(67, 90, 77);
            // This names the root element used by the base class for these settings.
            setRoot("APPEARANCE_VISUALEDITOR");

            // The helper holds no values of its own. It reads and writes straight through to this
            // instance, so edits made through it are saved by this class's WriteXml.
            simHelper = new SimulatorPropertyHelper(this);
        }


		#region scripts properties...

		/// <summary>
		/// Replacing the helper changes only what this property returns. The simulator values still
		/// live in this class.
		/// </summary>
		[Browsable(false)]
        public SimulatorPropertyHelper SimulatorProperties
        {
            get { return simHelper; }
            set { simHelper = value; }
        }

		/// <summary>
		/// get/set the last used units
		/// </summary>
		[Browsable(false)]
        public EUnits LastUsedUnits
        {
            get { return m_lastUsedUnits; }
            set { m_lastUsedUnits = value; }
        }

		/// <summary>
		/// PropertyDrawingSplit
		/// </summary>
		public int PropertyDrawingSplit
        {
            // This split position has no element in the configuration file, so it is not kept
            // between sessions by this class.
            get { return m_PD_SplitPosition; }
            set { m_PD_SplitPosition = value; }
        }

		/// <summary>
		/// This is the shift applied when pasting, in the current drawing units. It is derived from
		/// PasteOffset on every get and is never stored.
		/// </summary>
		[Browsable(false)]
        public SizeF
            pasteShift
        {
            get
            {
                // Paste offsets move right and down, so Y is negated. PasteOffset is kept in
                // inches and scaled by 25.4 only when the current units are mm. For example, an
                // offset of 0.1 gives (0.1, -0.1) in inch mode and (2.54, -2.54) in mm mode.
                SizeF nudge = new SizeF((float)PasteOffset, (float)(-PasteOffset));
                if (TORMENEX.CBase.Units == EUnits.mm)
                {
                    nudge.Width *= 25.4f;
                    nudge.Height *= 25.4f;
                }
                return nudge;
            }
        }
		/// <summary>
		/// PropertyProjectSplit
		/// </summary>
		[Browsable(false)]
        public int PropertyProjectSplit
        {
            // This split position is not written by WriteXml either.
            get { return m_PP_SplitPosition; }
            set { m_PP_SplitPosition = value; }
        }
		/// <summary>
		/// DrawingHelpSplit
		/// </summary>
		[Browsable(false)]
        public int DrawingHelpSplit
        {
            // This split position is not saved here either.
            get { return m_DH_SplitPosition; }
            set { m_DH_SplitPosition = value; }
        }
		/// <summary>
		/// SimulatorBkgColor
		/// </summary>
		[Browsable(false)]
        public Color
            SimulatorBkgColor
        {
            get { return m_SimBkgColor; }
            set
            {
                m_SimBkgColor = value;
            }
        }
		/// <summary>
		/// SimulatorGridColor
		/// </summary>
		[Browsable(false)]
        public Color
            SimulatorGridColor
        {
            get { return m_SimGridColor; }
            set
            {
                m_SimGridColor = value;
            }
        }

		/// <summary>
		/// Simulator Cross Hair Color
		/// </summary>
		[Browsable(false)]
        public Color SimulatorCrosshairColor
        {
            get { return simulatorCrosshairColor; }
            set { simulatorCrosshairColor = value; }
        }

		[Browsable(false)]
        public Color
            SimulatorMoveColor
        {
            get { return simulatorMoveColor; }
            set { simulatorMoveColor = value; }
        }

		[Browsable(false)]
        public Color
            SimulatorDrawColor
        {
            get { return simulatorDrawColor; }
            set { simulatorDrawColor = value; }
        }

		/// <summary>
		/// Simulate all Digital Inputs
		/// </summary>
		[Browsable(false)]
        public ESimIOStatus SimulatorDigitalInputs
        {
            get { return m_SimDigitalInputs; }
            set { m_SimDigitalInputs = value; }
        }
		/// <summary>
		/// Simulate all Digital Outputs
		/// </summary>
		[Browsable(false)]
        public ESimIOStatus SimulatorDigitalOutputs
        {
            get { return m_SimDigitalOutputs; }
            set { m_SimDigitalOutputs = value; }
        }
		[Browsable(false)]
        public ESimIOStatus SimulatorSeriallInputs
        {
            get { return m_SimSerialInputs; }
            set { m_SimSerialInputs = value; }
        }
		[Browsable(false)]
        public ESimIOStatus SimulatorSerialOutputs
        {
            get { return m_SimSerialOutputs; }
            set { m_SimSerialOutputs = value; }
        }
		/// <summary>
		/// Drawing Screen Back ground color
		/// </summary>
		[Browsable(false)]
        [CBasePropertyCategory("VEDrawingGrid")]
        [CBasePropertyAttribute("DrawingBkgColor", "DrawingBkgColorDescription")]
        public Color DrawingBkgColor
        {
            get { return m_DrawingBkgColor; }
            set { m_DrawingBkgColor = value; }
        }
		/// <summary>
		/// Drawing grid color
		/// </summary>
		[CBasePropertyCategory("VEDrawingGrid")]
        [CBasePropertyAttribute("DrawingGridColor", "DrawingGridColorDescription")]
        [Browsable(false)]
        public Color DrawingGridColor
        {
            get { return m_DrawingGridColor; }
            set { m_DrawingGridColor = value; }
        }
		/// <summary>
		/// this will hold the drawing grid size.
		/// </summary>
		[CBasePropertyCategory("VEDrawingGrid")]
        [CBasePropertyAttribute("DrawingGridSize", "DrawingGridSizeDescription")]
        public EGridSizes DrawingGridSize
        {
            get { return m_DrawingGridSize; }
            set { m_DrawingGridSize = value; }
        }
		/// <summary>
		/// Grid Size Used in Custom Settings
		/// </summary>
		[CBasePropertyAttribute("GridValue", "GridValueDescription")]
        [CBasePropertyCategory("VEDrawingGrid")]
        public double GridSize
        {
            get { return m_GridSize; }
            set { m_GridSize = value; }
        }		
		/// <summary>
		/// Nudge Setting
		/// </summary>
		[CBasePropertyAttribute("NudegeValue", "NudegeValueDescription")]
        [CBasePropertyCategory("VEDrawingGrid")]
        public double Nudge
        {
            get { return m_Nudge; }
            set { m_Nudge = value; }
        }
		/// <summary>
		/// Paste Offset Setting
		/// </summary>
		[CBasePropertyAttribute("PasteOffset", "PasteOffsetDescription")]
        [CBasePropertyCategory("VEDrawingGrid")]
        public double PasteOffset
        {
            get { return m_PasteOffset; }
            set { m_PasteOffset = value; }
        }
		/// <summary>
		/// Glue Color At Simulator screen to represent Galvo baundries
		/// </summary>
		[CBasePropertyCategory("VEDrawingGrid")]
        [CBasePropertyAttribute("GlueColor", "GlueColorDescription")]
        public Color CanvasGlueColor
        {
            get { return canvasGlueColor; }
            set { canvasGlueColor = value; }
        }
		/// <summary>
		/// GCU Mode
		/// </summary>
		[CBasePropertyAttribute("GraphicsConverterSettings", "ConverterMode")]
        public EGCUMode GCUConversionMode
        {
            get { return m_GCUConversionmode; }
            set { m_GCUConversionmode = value; }
        }
		/// <summary>
		/// This is the snap angle value, in degree that can be apllied to aline. 
		/// </summary>
		[CBasePropertyAttribute("SnapAngle", "SnapAngleDescription")]
        public double SnapAngle
        {
            // The angle is in degrees. It starts at 30, and a zero angle is never accepted through
            // the setter.
            get { return m_DrawingGridSnapAngle; }
            set
            {
                // Any angle that angleInRange brings to 0 is ignored and the previous snap angle
                // stays, so the snap angle set through this property never becomes zero. ReadXml
                // writes the field directly and skips this check, so a stored 0 is still loaded.
                double angle = UtilityCalls.angleInRange(value);
                if (angle != 0.0)
                    m_DrawingGridSnapAngle = angle;
            }
        }
		/// <summary>
		/// This flag determine if a layer specific origin should be drawn or not
		/// </summary>
		[CBasePropertyAttribute("ShowLayerOrigin", "ShowLayerOriginDescription")]
        public bool ShowLayerOrigin
        {
            get { return m_ShowLayerOrigin; }
            set { m_ShowLayerOrigin = value; }
        }
		/// <summary>
		/// Determine if the last opened file in the start up of the software should be loaded.
		/// </summary>
		[CBasePropertyAttribute("StartUpLMSFile", "StartUpLMSFileDescription")]
        public bool LoadLastOpenedFileAtStartUp
        {
            get { return m_bStartUpLMSFile; }
            set { m_bStartUpLMSFile = value; }
        }
		/// <summary>
		/// When the LMF file is loading, by defalt the LMF file iteself is loaded to the logo. 
		/// this value is the threshold value, below which the lines will saved in the LMF file 
		/// itself else it will be stored in LMS file format.
		/// </summary>
		[CBasePropertyCategory("LogoFile")]
        [CBasePropertyAttribute("LogoIncludeThreshold", "ThresholdDescription")]
        public long LogoFileThreshold
        {
            get { return m_LogoFileThreshold; }
            // This is a line count, with a default of 500.
            set { m_LogoFileThreshold = value; }
        }
		/// <summary>
		/// Chunk of drawing elements to be added to logo file instead of one logo file, if number of lines
		/// are greater than LimitDescription
		/// </summary>
		[CBasePropertyCategory("LogoFile")]
        [CBasePropertyAttribute("LogoChunkSize", "LogoChunkSizeDescription")]
        public long LogoChunkSize
        {
            get { return m_LogoChunkSize; }
            // This is the number of drawing items per chunk, with a default of 1000.
            set { m_LogoChunkSize = value; }
        }
		/// <summary>
		/// tThis is the limit of a complete LMF file if the size is greater than that, 
		/// it will be divided and saved in form of LMS file format.
		/// </summary>
		[CBasePropertyAttribute("LogoLinesLimit", "LogoLinesLimitDescription")]
        [CBasePropertyCategory("LogoFile")]
        public long LogoLinesLimit
        {
            get { return m_LogoLinesLimit; }
            // This is the line count above which a logo is divided, with a default of 10000.
            set { m_LogoLinesLimit = value; }
        }
		/// <summary>
		///  all lines with more than the configured amount of lines are converted to a single 
		/// PC, CutPoints have been removed 
		/// </summary>
		[CBasePropertyAttribute("LogoLasingThreshold", "LogoLasingThresholdDescription")]
        [CBasePropertyCategory("LogoFile")]
        public long LogoLasingThreshold
        {
            get { return m_LogoLasingThreshold; }
            // This defaults to 1000 lines.
            set { m_LogoLasingThreshold = value; }
        }


		/// <summary>
		/// Option for adding in CMD file to include (.inc) instead of having everything shaped out.
		/// </summary>
		[CBasePropertyAttribute("AutoGenIncldCMD", "AutoGenIncldCMDDescription")]
        public bool AutoGenIncludableCMD
        {
            get { return autoGenIncludableCMD; }
            set { autoGenIncludableCMD = value; }
        }
		/// <summary>
		/// Option for storing the logo into cmd as geometry instead of logos (parameters).
		/// </summary>
		[CBasePropertyAttribute("AutoGenGeomCMD", "AutoGenGeomCMDDescription")]
        public bool AutoGenGeometricCMD
        {
            get { return autoGenGeometricCMD; }
            set { autoGenGeometricCMD = value; }
        }

		/// <summary>
		/// This has no backing field. It reads and writes Defaults.ShowQuality, so every instance
		/// shares the same value.
		/// </summary>
		[Browsable(false)]
        public bool IsShowQuality
        {
            get { return Defaults.ShowQuality; }
            set { Defaults.ShowQuality = value; }
        }
		/// <summary>
		/// Gets or sets whether ShowDryRunAlignRun
		/// </summary>
		[Browsable(false)]
        public bool ShowDryRunAlignRun
        {
            get { return m_ShowDryRunAlignRun; }
            set { m_ShowDryRunAlignRun = value; }
        }
		[Browsable(false)]
        public Color PropertyExploreBkgColor
        {
            get { return m_PropertyBkgColor; }
            set { m_PropertyBkgColor = value; }
        }
		[Browsable(false)]
        public Color PropertyExploreTextColor
        {
            get { return m_PropertyTextColor; }
            set { m_PropertyTextColor = value; }
        }
		[Browsable(false)]
        public Color ProjectExploreBkgColor
        {
            get { return m_ProjectBkgColor; }
            set { m_ProjectBkgColor = value; }
        }
		[Browsable(false)]
        public Color ProjectExplorTextColor
        {
            get { return m_ProjectTextColor; }
            set { m_ProjectTextColor = value; }
        }

		#endregion

		#region Base Class Override Calss
		/// <summary>
		/// Write the User Settings in the Configuration File.
		/// </summary>
		public override void WriteXml(ref  XmlTextWriter XmlWriter)
        {
            // Each setting is written as one element named by its tag constant. ReadXml looks
            // settings up by these names, so renaming a constant breaks loading of existing files.
            XmlWriter.WriteElementString(DRAWING_BACKGROUND_COLOR, WriteColor(m_DrawingBkgColor));
            XmlWriter.WriteElementString(DRAWING_GRID_COLOR, WriteColor(m_DrawingGridColor));
            XmlWriter.WriteElementString(PROPERTY_BACKGROUND_COLOR, WriteColor(m_PropertyBkgColor));
            XmlWriter.WriteElementString(DRAWING_GRID_SIZE, m_DrawingGridSize.ToString());
            XmlWriter.WriteElementString(CUSTOM_GRID_SIZE, m_GridSize.ToString());
            XmlWriter.WriteElementString(NUDGE_SIZE, m_Nudge.ToString());
            XmlWriter.WriteElementString(PASTE_OFFSET_SIZE, m_PasteOffset.ToString());

            XmlWriter.WriteElementString(PROPERTY_SNAP_ANGLE, m_DrawingGridSnapAngle.ToString());
            XmlWriter.WriteElementString(PROPERTY_SHOW_LAYER_ORIGIN, m_ShowLayerOrigin.ToString());
            XmlWriter.WriteElementString(PROPERTY_TEXT_COLOR, WriteColor(m_PropertyTextColor));
            XmlWriter.WriteElementString(PROJECT_BACKGROUND_COLOR, WriteColor(m_ProjectBkgColor));
            XmlWriter.WriteElementString(PROJECT_TEXT_COLOR, WriteColor(m_ProjectTextColor));
            XmlWriter.WriteElementString(SIMULATOR_BACKGROUND_COLOR, WriteColor(m_SimBkgColor));
            XmlWriter.WriteElementString(SIMULATOR_GRID_COLOR, WriteColor(m_SimGridColor));
            // The SimulatorScaleColor tag holds the move color and SimulatorScaleTextColor holds
            // the draw color. Reading uses the same pairing, so the tag names and fields must be
            // changed together.
            XmlWriter.WriteElementString(SIMULATOR_SCALE_COLOR, WriteColor(simulatorMoveColor));
            XmlWriter.WriteElementString(SIMULATOR_SCALE_TEXT_COLOR, WriteColor(simulatorDrawColor));


            // The I/O status enums are written by name and parsed back with Enum.Parse.
            XmlWriter.WriteElementString(SIM_DIGITAL_INPUTS, m_SimDigitalInputs.ToString());
            XmlWriter.WriteElementString(SIM_DIGITAL_OUTPUTS, m_SimDigitalOutputs.ToString());
            XmlWriter.WriteElementString(SIM_SERIAL_INPUTS, m_SimSerialInputs.ToString());
            XmlWriter.WriteElementString(SIM_SERIAL_OUTPUTS, m_SimSerialOutputs.ToString());


            // The logo limits are written as plain integers and read back with Int64.Parse. Any
            // non-integer text stops the read.
            XmlWriter.WriteElementString(LOGO_FILE_THRESHOLD, m_LogoFileThreshold.ToString());
            XmlWriter.WriteElementString(LOGO_LINES_LIMIT, m_LogoLinesLimit.ToString());
            XmlWriter.WriteElementString(LOGO_CHUNK_SIZE, m_LogoChunkSize.ToString());
            XmlWriter.WriteElementString(LOGO_LASING_THRESHOLD, m_LogoLasingThreshold.ToString());


            // This value and the other flags written from Defaults live outside this object.
            // Saving records their current global state, and loading changes it for the whole
            // program.
            XmlWriter.WriteElementString(SHOW_QUALITY, this.IsShowQuality.ToString());
            XmlWriter.WriteElementString(SHOW_DRY_RUN_ALIGN_RUN, this.ShowDryRunAlignRun.ToString());

            XmlWriter.WriteElementString(LAST_OPENED_FILE, this.LoadLastOpenedFileAtStartUp.ToString());
            // The units written here are the current CBase.Units, not m_lastUsedUnits. On reading,
            // the value goes only into LastUsedUnits and does not change CBase.Units.
            XmlWriter.WriteElementString(LAST_USED_UNITS, CBase.Units.ToString());
            XmlWriter.WriteElementString(GCU_MODE, m_GCUConversionmode.ToString());
            XmlWriter.WriteElementString(SHOW_GSLOGO, Defaults.ShowGSLogo.ToString());
            XmlWriter.WriteElementString(SHOW_LogoOptimizer, Defaults.ShowLogoOptimizer.ToString());
            XmlWriter.WriteElementString(SHOW_AUTO_ALIGNRUN, Defaults.ShowAutoAlignRun.ToString());

            XmlWriter.WriteElementString(AUTOGEN_INCLUDABLE_CMD, autoGenIncludableCMD.ToString());
            XmlWriter.WriteElementString(AUTOGEN_GEOMETRIC_CMD, autoGenGeometricCMD.ToString());

            // The property name ShowQuickErrorCorrection maps to the shorter tag ShowQuickEC.
            XmlWriter.WriteElementString(SHOW_QuickEC, Defaults.ShowQuickErrorCorrection.ToString());
            XmlWriter.WriteElementString(ENABLE_CHARSPACE_CCTOCC, Defaults.EnableCharSpaceCCToCC.ToString());
            XmlWriter.WriteElementString(ENABLE_SNOPREVIEW, Defaults.EnableSNOPreview.ToString());

            //Write FontFolderList
            string fontFolderList = "";
            for (int Index = 0; Index < Defaults.FontFolders.Count; Index++)
            {
                if (fontFolderList == "")
                    fontFolderList = (string)Defaults.FontFolders[Index];
                else
                    fontFolderList = fontFolderList + ";" + (string)Defaults.FontFolders[Index];
            }
            // This element is always written, even when it is empty, so a later read clears the
            // list and then adds one empty entry.
            XmlWriter.WriteElementString(FONT_FOLDERLIST, fontFolderList);

            XmlWriter.WriteElementString(SIMULATOR_CROSSHAIR_COLOR, WriteColor(simulatorCrosshairColor));
            XmlWriter.WriteElementString(SIMULATOR_CROSSHAIR_COLOR, WriteColor(simulatorCrosshairColor));
            XmlWriter.WriteElementString(CANVAS_GLUE_COLOR, WriteColor(canvasGlueColor));
		}
		

		/// <summary>
		/// Read the User Settings in the Configuration File.
		/// </summary>
		public override void ReadXml(XmlTextReader XmlReader)
        {
            // Every tag is read inside one try block. The first tag that fails to parse (a bad
            // enum name, number or boolean) stops the read. Tags read before it keep their loaded
            // values, and the ones after it keep whatever they held before. The error is only
            // written to the console and never reaches the caller.
            try
            {
                GetXmlDoc().Load(XmlReader);

                string data = ReadTag(DRAWING_BACKGROUND_COLOR);
                if (data != null) m_DrawingBkgColor = ReadColor(data);

                data = ReadTag(DRAWING_GRID_COLOR);
                if (data != null) m_DrawingGridColor = ReadColor(data);

                data = ReadTag(PROPERTY_BACKGROUND_COLOR);
                if (data != null) m_PropertyBkgColor = ReadColor(data);

                data = ReadTag(DRAWING_GRID_SIZE);
                // The enum names written by ToString are parsed back by name. Renaming an enum
                // member makes older configuration files fail to load from this tag on.
                if (data != null) m_DrawingGridSize = (EGridSizes)Enum.Parse(m_DrawingGridSize.GetType(), data);

                data = ReadTag(CUSTOM_GRID_SIZE);
                // Doubles are written and read with the current culture. A file saved under a
                // culture that uses a comma as the decimal separator may not parse under one that
                // uses a point.
                if (data != null) m_GridSize = Convert.ToDouble(data);

                data = ReadTag(NUDGE_SIZE);
                if (data != null) m_Nudge = Convert.ToDouble(data);

                data = ReadTag(PASTE_OFFSET_SIZE);
                if (data != null) m_PasteOffset = Convert.ToDouble(data);

                data = ReadTag(PROPERTY_SNAP_ANGLE);
                if (data != null) m_DrawingGridSnapAngle = Convert.ToDouble(data);

                data = ReadTag(PROPERTY_SHOW_LAYER_ORIGIN);
                if (data != null) m_ShowLayerOrigin = Convert.ToBoolean(data);

                data = ReadTag(PROPERTY_TEXT_COLOR);
                if (data != null) m_PropertyTextColor = ReadColor(data);

                data = ReadTag(PROJECT_BACKGROUND_COLOR);
                if (data != null) m_ProjectBkgColor = ReadColor(data);

                data = ReadTag(PROJECT_TEXT_COLOR);
                if (data != null) m_ProjectTextColor = ReadColor(data);

                data = ReadTag(SIMULATOR_BACKGROUND_COLOR);
                if (data != null) m_SimBkgColor = ReadColor(data);

                data = ReadTag(SIMULATOR_GRID_COLOR);
                if (data != null) m_SimGridColor = ReadColor(data);

                data = ReadTag(SIMULATOR_SCALE_COLOR);
                if (data != null) simulatorMoveColor = ReadColor(data);

                data = ReadTag(SIMULATOR_SCALE_TEXT_COLOR);
                if (data != null) simulatorDrawColor = ReadColor(data);

                data = ReadTag(SIM_DIGITAL_INPUTS);
                if (data != null) m_SimDigitalInputs = (ESimIOStatus)Enum.Parse(typeof(ESimIOStatus), data);

                data = ReadTag(SIM_DIGITAL_OUTPUTS);
                if (data != null) m_SimDigitalOutputs = (ESimIOStatus)Enum.Parse(typeof(ESimIOStatus), data);

                data = ReadTag(SIM_SERIAL_INPUTS);
                if (data != null) m_SimSerialInputs = (ESimIOStatus)Enum.Parse(typeof(ESimIOStatus), data);

                data = ReadTag(SIM_SERIAL_OUTPUTS);
                if (data != null) m_SimSerialOutputs = (ESimIOStatus)Enum.Parse(typeof(ESimIOStatus), data);

                data = ReadTag(LOGO_FILE_THRESHOLD);
                if (data != null) m_LogoFileThreshold = Int64.Parse(data);

                data = ReadTag(LOGO_LINES_LIMIT);
                if (data != null) m_LogoLinesLimit = Int64.Parse(data);

                data = ReadTag(LOGO_CHUNK_SIZE);
                if (data != null) m_LogoChunkSize = Int64.Parse(data);

                data = ReadTag(LOGO_LASING_THRESHOLD);
                if (data != null) m_LogoLasingThreshold = Int64.Parse(data);

                // IsShowQuality forwards to Defaults.ShowQuality, so this line sets the global
                // flag and not a field of this class.
                data = ReadTag(SHOW_QUALITY);
                if (data != null) IsShowQuality = Convert.ToBoolean(data);

                data = ReadTag(SHOW_DRY_RUN_ALIGN_RUN);
                if (data != null) this.ShowDryRunAlignRun = Convert.ToBoolean(data);

                data = ReadTag(LAST_OPENED_FILE);
                if (data != null) LoadLastOpenedFileAtStartUp = Convert.ToBoolean(data);

                data = ReadTag(LAST_USED_UNITS);
                // Enum.Parse is case-sensitive here and throws on an unknown name, which ends the
                // whole read.
                if (data != null) LastUsedUnits = (EUnits)Enum.Parse(m_lastUsedUnits.GetType(), data);

                data = ReadTag(GCU_MODE);
                if (data != null) m_GCUConversionmode = (EGCUMode)Enum.Parse(m_GCUConversionmode.GetType(), data);

                data = ReadTag(SHOW_GSLOGO);
                if (data != null) Defaults.ShowGSLogo = Convert.ToBoolean(data);

                data = ReadTag(SHOW_LogoOptimizer);
                if (data != null) Defaults.ShowLogoOptimizer = Convert.ToBoolean(data);

                data = ReadTag(SHOW_QuickEC);
                if (data != null) Defaults.ShowQuickErrorCorrection = Convert.ToBoolean(data);

                data = ReadTag(SHOW_AUTO_ALIGNRUN);
                if (data != null) Defaults.ShowAutoAlignRun = Convert.ToBoolean(data);

                // Tags are looked up by name, so the reading order does not need to match the
                // writing order, except that a parse failure stops every read after it.
                data = ReadTag(AUTOGEN_GEOMETRIC_CMD);
                if (data != null) autoGenGeometricCMD = Convert.ToBoolean(data);

                data = ReadTag(AUTOGEN_INCLUDABLE_CMD);
                if (data != null) autoGenIncludableCMD = Convert.ToBoolean(data);

                data = ReadTag(ENABLE_CHARSPACE_CCTOCC);
                if (data != null) Defaults.EnableCharSpaceCCToCC = Convert.ToBoolean(data);

                data = ReadTag(ENABLE_SNOPREVIEW);
                if (data != null) Defaults.EnableSNOPreview = Convert.ToBoolean(data);

                // The font folder list is cleared before the null check, so a configuration
                // without this tag leaves the list empty rather than keeping folders already held.
                data = ReadTag(FONT_FOLDERLIST);
                Defaults.FontFolders.Clear();
                if (data != null)
                {
                    // Entries are split on ';', trimmed and added only once. For example, "C:\\A;
                    // C:\\A;C:\\B" loads as two folders. An empty tag adds a single empty entry,
                    // because splitting "" gives one empty string.
                    string[] tempStrArr = data.Split(';');
                    for (int Index = 0; Index < tempStrArr.Length; Index++)
                    {
                        if (!Defaults.FontFolders.Contains(tempStrArr[Index].Trim()))
                            Defaults.FontFolders.Add(tempStrArr[Index].Trim());
                    }
                }

                // Only the first SimulatorCrosshairColor element that ReadTag finds is used.
                data = ReadTag(SIMULATOR_CROSSHAIR_COLOR);
                if (data != null) simulatorCrosshairColor = ReadColor(data);
                data = ReadTag(CANVAS_GLUE_COLOR);
                if (data != null) canvasGlueColor = ReadColor(data);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                // The reader is closed whether or not loading succeeded, so the caller must not
                // use it after this call.
                XmlReader.Close();
            }
        }
		#endregion

        #region nested class
        /// <summary>
        /// This is a property-grid view of the simulator settings. Every property forwards to the
        /// owning CAppearanceVisualEditor, which keeps the values and saves them.
        /// </summary>
        public class SimulatorPropertyHelper : CBaseProperty
        {
            private CAppearanceVisualEditor container;

            /// <summary>
            /// The container must be non-null, because every property dereferences it.
            /// </summary>
            public SimulatorPropertyHelper(CAppearanceVisualEditor container)
            {
                this.container = container;
            }

            [CBasePropertyCategory("Simulator")]
            [CBasePropertyAttribute("SimBackgroundColor", "SimBackgroundColor")]
            public Color SimulatorBkgColor
            {
                get { return container.SimulatorBkgColor; }
                set { container.SimulatorBkgColor = value; }
            }

            [CBasePropertyAttribute("SimGridColor", "SimGridColorDesc")]
            [CBasePropertyCategory("Simulator")]
            public Color SimulatorGridColor
            {
                get { return container.SimulatorGridColor; }
                set { container.SimulatorGridColor = value; }
            }

            [CBasePropertyAttribute("SimMoveColor", "SimMoveColorDesc")]
            [CBasePropertyCategory("Simulator")]
            public Color SimulatorMoveColor
            {
                get { return container.SimulatorMoveColor; }
                set { container.SimulatorMoveColor = value; }
            }

            [CBasePropertyAttribute("SimDrawingColor", "SimDrawingColorDesc")]
            [CBasePropertyCategory("Simulator")]
            public Color SimulatorDrawColor
            {
                get { return container.SimulatorDrawColor; }
                set { container.SimulatorDrawColor = value; }
            }

            [CBasePropertyCategory("Simulator")]
            [CBasePropertyAttribute("SimCrosshairColor", "SimCrosshairColorDesc")]
            public Color SimulatorCrosshairColor
            {
                get { return container.SimulatorCrosshairColor; }
                set { container.SimulatorCrosshairColor = value; }
            }

            [CBasePropertyAttribute("DigitalInputs", "DigitalInputsDesc")]
            [CBasePropertyCategory("HardwareSimulation")]
            public ESimIOStatus DigitalInputs
            {
                get { return container.SimulatorDigitalInputs; }
                set { container.SimulatorDigitalInputs = value; }
            }

            [CBasePropertyCategory("HardwareSimulation")]
            [CBasePropertyAttribute("DigitalOutputs", "DigitalOutputsDesc")]
            public ESimIOStatus DigitalOutputs
            {
                get { return container.SimulatorDigitalOutputs; }
                set { container.SimulatorDigitalOutputs = value; }
            }

            [CBasePropertyAttribute("SerialInputs", "SerialInputsDesc")]
            [CBasePropertyCategory("HardwareSimulation")]
            public ESimIOStatus SerialInputs
            {
                get { return container.SimulatorSeriallInputs; }
                set { container.SimulatorSeriallInputs = value; }
            }

            [CBasePropertyCategory("HardwareSimulation")]
            [CBasePropertyAttribute("SerialOutputs", "SerialOutputsDesc")]
            public ESimIOStatus SerialOutputs
            {
                get { return container.SimulatorSerialOutputs; }
                set { container.SimulatorSerialOutputs = value; }
            }

            /// <summary>
            /// Nothing is written here, because the container's WriteXml already saves every value
            /// this helper shows.
            /// </summary>
            public override void WriteXml(ref XmlTextWriter XmlWriter)
            {
            }

            /// <summary>
            /// Nothing is read here, because the container's ReadXml already loads these values.
            /// </summary>
            public override void ReadXml(XmlTextReader XmlReader)
            {
            }
        }
        #endregion
    }
}
