/*
 * Builds a process-wide lookup from setting keys to the labels and descriptions shown for those
 * settings, then answers lookups by key. The static constructor fills the table once, before the
 * first lookup, and nothing else in the class writes to it. Most values come from
 * MultiLang.ml.ml_string, called with a number and English text. Whatever that call returns at
 * that moment stays in the table for the life of the process. Some values are plain literals and
 * never pass through MultiLang. GetResourceText is the only read path. It returns the stored text,
 * or null for a key that was never added.
 */
using System;
using System.Collections;


namespace TORMENEX 

{
	/// <summary>
	/// Every member is static, so callers go through the class name and all of them share one
	/// table. Nothing here depends on an instance.
	/// </summary>
	public class CResourceResolver 
	{
		/// <summary>
		/// Maps each key to its display text. It is private, and only the static constructor adds
		/// to it, so its contents are fixed once the type is initialized. It uses the default
		/// comparer, so keys match by exact, case-sensitive text. Values are stored as object and
		/// cast back to string on read.
		/// </summary>
		private static System.Collections.Hashtable resourceTable;

		/// <summary>
		/// The runtime runs this once, before the class is first used. Each Add throws
		/// ArgumentException if the key is already present. An exception here fails the type
		/// initializer, and every later use of the class then throws TypeInitializationException
		/// instead of returning text. Any key added here must therefore be unique across the whole
		/// method, including keys that are computed at run time.
		/// </summary>
		static CResourceResolver() 
		{
			// Created before any Add, so every entry below lands in the same new table.
			resourceTable = new System.Collections.Hashtable();
			// This is the common entry form: a fixed key and the result of ml_string. Callers look
			// up the key, never the English text, so changing the English argument does not affect
			// how the entry is found.
			resourceTable.Add("LaserConfigCatagory",MultiLang.ml.ml_string(9, "Laser Configuration"));
			// Settings usually come as a name key plus a description key, such as LaserType and
			// LaserTypeDescription. The suffix is spelled several ways in this table
			// ("Description", "Discription", "Des", "Desc"). A caller must use the exact spelling
			// stored here, or the lookup returns null.
			resourceTable.Add("LaserType",MultiLang.ml.ml_string(10, "Laser Type"));
			resourceTable.Add("LaserTypeDescription",MultiLang.ml.ml_string(11, "Type of Laser i.e Icon, Insignia ..."));

			// The key text and the label need not agree. Lookups go by the key "LaserAsmbly",
			// whatever label it carries.
			resourceTable.Add("LaserAsmbly",MultiLang.ml.ml_string(12, "Computer Configuration"));
			resourceTable.Add("LaserAsmblyDiscription",MultiLang.ml.ml_string(13, "Laser Assembly type i.e Single or Dual"));

			resourceTable.Add("PercentageCurrent",MultiLang.ml.ml_string(14, "Percentage Current"));
			resourceTable.Add("PercentageCurrentDiscription",MultiLang.ml.ml_string(15, "Percentage of Current"));
			
			// "CurrentDiscription" and "CurrentDescription" further down are different keys with
			// different values. A lookup returns one text or the other, depending only on how the
			// suffix is spelled.
			resourceTable.Add("CurrentDiscription",MultiLang.ml.ml_string(16, "Laser Current / Power"));

			// The unit is part of the label text itself, so no unit is added at lookup time.
			resourceTable.Add("FieldSize",MultiLang.ml.ml_string(17, "Field size [in inches]"));
			resourceTable.Add("FieldSizeDiscription",MultiLang.ml.ml_string(18, "Field size of the Laser marking area"));
			
			resourceTable.Add("InitialScreen",MultiLang.ml.ml_string(19, "Initial Screen"));
			resourceTable.Add("InitialScreenDiscription",MultiLang.ml.ml_string(20, "Insitial Screen at Startup"));

			// A literal value. It does not pass through ml_string, so it reads the same whatever
			// MultiLang returns. Its trailing space is kept in the stored text.
			resourceTable.Add("EnableMarkingPreview","Enable Job Preview ");
			resourceTable.Add("EnableMarkingPreviewDescription","Enable Job Preview in the Operator View Screen ( for Operator only) ");


			// A heading entry with no description partner. It is found only by this exact key.
			resourceTable.Add("DefaultFileLocation",MultiLang.ml.ml_string(21, "Location of Default Files"));
			resourceTable.Add("DefaultCBN",MultiLang.ml.ml_string(22, "Path to the Default.CMD file"));
			resourceTable.Add("DefaultCBNDiscription",MultiLang.ml.ml_string(23, "Default CMD File"));

			resourceTable.Add("DateTblPath",MultiLang.ml.ml_string(24, "Path to the Datetable.OUT file"));
			resourceTable.Add("DateTblPathDiscription",MultiLang.ml.ml_string(25, "Datetable.OUT file"));

			resourceTable.Add("ParameterLibraryPath",MultiLang.ml.ml_string(26, "Process Parameter Database path"));
			// The description's remark about an empty path is text only. The table itself does
			// nothing with path values.
			resourceTable.Add("ParameterLibraryPathDiscription",MultiLang.ml.ml_string(27, "Path to the Process Parameter Database. if this path is empty the Process parameter library is loaded from the Application directory."));

			// The key is stored exactly as written, "DrayRun". A lookup with any other spelling
			// returns null.
			resourceTable.Add("DrayRun",MultiLang.ml.ml_string(28, "Dry Run"));
			
			// DryRunX and DryRunXDiscription pass the same arguments to ml_string, so the name and
			// the description receive the same text.
			resourceTable.Add("DryRunX",MultiLang.ml.ml_string(29, "Dry Run X"));
			resourceTable.Add("DryRunXDiscription",MultiLang.ml.ml_string(29, "Dry Run X"));
			
			// Unlike the X pair, the Y name and description use different ml_string arguments (30
			// and 31), so they can differ.
			resourceTable.Add("DryRunY",MultiLang.ml.ml_string(30, "Dry Run Y"));
			resourceTable.Add("DryRunYDiscription",MultiLang.ml.ml_string(31, "Dry run Y"));

			resourceTable.Add("LaserFieldSize",MultiLang.ml.ml_string(32, "Laser Field/Lens Size"));
			// GST keys are GST0 and GST2 through GST8, each with a "Description" partner. No
			// "GST1" key is added, so GetResourceText("GST1") returns null.
			resourceTable.Add("GSTCategory",MultiLang.ml.ml_string(33, "Gtaltetometer Settling Times (GST)"));
			resourceTable.Add("GST0",MultiLang.ml.ml_string(34, "GST 0"));
			resourceTable.Add("GST0Description", MultiLang.ml.ml_string(35, "Delay at the Start of lasing."));
			resourceTable.Add("GST2",MultiLang.ml.ml_string(36, "GST 2"));
			resourceTable.Add("GST2Description",MultiLang.ml.ml_string(37, "Delay at the End of lasing."));
			resourceTable.Add("GST3",MultiLang.ml.ml_string(38, "GST 3"));
			resourceTable.Add("GST3Description",MultiLang.ml.ml_string(39, "Delay during long moves."));
			resourceTable.Add("GST4",MultiLang.ml.ml_string(40, "GST 4"));
			resourceTable.Add("GST4Description",MultiLang.ml.ml_string(41, "Delay during large angular change."));
			resourceTable.Add("GST5",MultiLang.ml.ml_string(42, "GST 5"));
			resourceTable.Add("GST5Description",MultiLang.ml.ml_string(43, "Delay during leaving out of a corner."));
			resourceTable.Add("GST6",MultiLang.ml.ml_string(44, "GST 6"));
			resourceTable.Add("GST6Description",MultiLang.ml.ml_string(45, "Delay during entering to a corner."));
			resourceTable.Add("GST7",MultiLang.ml.ml_string(46, "GST 7"));
			resourceTable.Add("GST7Description",MultiLang.ml.ml_string(47, "Programmable hardware delay."));
			resourceTable.Add("GST8",MultiLang.ml.ml_string(48, "GST 8"));
			resourceTable.Add("GST8Description",MultiLang.ml.ml_string(49, "Corner Quality"));

			// A category heading. "CurrentCategory", "CurrentMax" and "CurrentMin" are separate
			// keys, and each must be looked up in full.
			resourceTable.Add("CurrentCategory",MultiLang.ml.ml_string(50, "Current"));
			resourceTable.Add("CurrentMax",MultiLang.ml.ml_string(51, "Maximum Current (A)]"));
			// The description key here is "MaxCurrentDescription", not "CurrentMaxDescription".
			// Both current limits and both Q-Switch limits follow this Max/Min-first order.
			resourceTable.Add("MaxCurrentDescription",MultiLang.ml.ml_string(52, "Maximum Current limit for this laser"));
			resourceTable.Add("CurrentType",MultiLang.ml.ml_string(53, "Absolute or Percentage current ?"));
			resourceTable.Add("CurrentTypeDescription",MultiLang.ml.ml_string(54, "Current as a percentage of max current or current in Amperes"));
			resourceTable.Add("CurrentMin",MultiLang.ml.ml_string(55, "Minimum Current (A)"));
			resourceTable.Add("MinCurrentDescription",MultiLang.ml.ml_string(56, "Minimum Current limit for this laser"));
			resourceTable.Add("Current",MultiLang.ml.ml_string(57, "Current / Power"));
			resourceTable.Add("CurrentDescription",MultiLang.ml.ml_string(58, "Laser Current (A)/ Power (W)"));
			
			resourceTable.Add("FreqCategory",MultiLang.ml.ml_string(59, "Frequency ( Q-Switch )"));
			resourceTable.Add("QswitchType",MultiLang.ml.ml_string(60, "Absolute or Percentage QSwitch ?"));
			resourceTable.Add("QSwitchTypeDescription",MultiLang.ml.ml_string(61, "Q-Switch Frequency as a percentage of max Q-Switch or Q-Switch in KHz"));
			resourceTable.Add("QSwitchMax",MultiLang.ml.ml_string(62, "Maximum Frequency (KHz)"));
			resourceTable.Add("MaxQDescription",MultiLang.ml.ml_string(63, "Maximum allowable Q-Switch frequency for this laser"));
			resourceTable.Add("QSwitchMin",MultiLang.ml.ml_string(64, "Minimum Frequency [ KHz ]"));
			resourceTable.Add("MinQDescription",MultiLang.ml.ml_string(65, "Minimum allowable Q-Switch frequency for this laser"));
			// The label for "QSwitch" is "Default Frequency ". The trailing space in the English
			// argument is passed on to ml_string.
			resourceTable.Add("QSwitch",MultiLang.ml.ml_string(66, "Default Frequency "));
			resourceTable.Add("QSwitchDescription",MultiLang.ml.ml_string(67, "Laser Q-Switch frequency"));
			
			// The category heading and the "Speed" entry pass identical arguments to ml_string, so
			// both get the same text.
			resourceTable.Add("CurrentSpeedFreqCategory",MultiLang.ml.ml_string(68, "Speed"));
			resourceTable.Add("Speed",MultiLang.ml.ml_string(68, "Speed"));
			resourceTable.Add("SpeedDescription",MultiLang.ml.ml_string(69, "Marking Speed"));
			// "SkipSpeed" has no description entry, so a lookup of "SkipSpeedDescription" returns
			// null.
			resourceTable.Add("SkipSpeed",MultiLang.ml.ml_string(70, "Skip Speed"));
			resourceTable.Add("QSync",MultiLang.ml.ml_string(71, "Q Sync"));
			resourceTable.Add("QSyncDescription",MultiLang.ml.ml_string(72, "Laser Pulse and Beam ON Synchronization."));
			resourceTable.Add("DutyCycle",MultiLang.ml.ml_string(73, "Duty Cycle"));
			resourceTable.Add("DutyCycleDescription",MultiLang.ml.ml_string(74, "Ratio of Laser Pulse ON time and OFF Time"));
			resourceTable.Add("CwSuppress",MultiLang.ml.ml_string(75, "CW Suppress"));
			resourceTable.Add("CwSuppressDescription",MultiLang.ml.ml_string(76, "First Pulse Suppression"));
			resourceTable.Add("Aperture",MultiLang.ml.ml_string(77, "Aperture"));
			resourceTable.Add("ApertureDescription",MultiLang.ml.ml_string(78, "Aperture to put in laser beam's path."));

			// Starts the login group. These entries store only labels and descriptions, never user
			// names or passwords.
			resourceTable.Add("SystemLOGIN",MultiLang.ml.ml_string(79, "System Login"));
			resourceTable.Add("AutoLogin",MultiLang.ml.ml_string(80, "Auto Login"));
			resourceTable.Add("AutoLoginDescription",MultiLang.ml.ml_string(81, "Setting this property to True along with a valid Username and Password would enable application to start without a Login Window."));
			resourceTable.Add("UserName",MultiLang.ml.ml_string(82, "User Name"));
			resourceTable.Add("UserNameDescription",MultiLang.ml.ml_string(83, "Username to use for auto login. NOTE: Auto Login property must be set to True."));
			resourceTable.Add("Password",MultiLang.ml.ml_string(84, "User Password"));
			resourceTable.Add("PasswordDescription",MultiLang.ml.ml_string(85, "Password to use for auto login. NOTE: Auto Login property must be set to True."));
			resourceTable.Add("Language",MultiLang.ml.ml_string(86, "Language"));
			resourceTable.Add("LanguageDescription",MultiLang.ml.ml_string(87, "Laguage selection for the Application"));

			// The key "SystemINITIALIZE" carries the heading "Connection to Rear". The lookup
			// depends only on the key.
			resourceTable.Add("SystemINITIALIZE",MultiLang.ml.ml_string(88, "Connection to Rear"));
			resourceTable.Add("AutoConnect",MultiLang.ml.ml_string(89, "Auto Connect"));
			resourceTable.Add("AutoConnectDescription",MultiLang.ml.ml_string(90, "Front (user interface module) will connect to rear (hardware interface module) automatically during startup."));
			resourceTable.Add("AutoRetry",MultiLang.ml.ml_string(91, "Auto Retry"));
			resourceTable.Add("AutoRetryDescription",MultiLang.ml.ml_string(92, "If the front (user interface module) cannot connect to rear (hardware interface module) then it will be retried."));
			resourceTable.Add("AutoRetryDelay",MultiLang.ml.ml_string(93, "Auto Retry Delay"));
			resourceTable.Add("AutoRetryDelayDescription",MultiLang.ml.ml_string(94, "The delay between connection attempts during Auto Retry in milliseconds."));

			// Control Center colour settings follow the name/description pattern with the
			// "Description" suffix.
			resourceTable.Add("ControlCenter",MultiLang.ml.ml_string(95, "Control Center"));
			resourceTable.Add("UserScreenFont",MultiLang.ml.ml_string(96, "Screen Font"));
			resourceTable.Add("UserScreenFontDescription",MultiLang.ml.ml_string(97, "Control Center Screen Font settings"));
			resourceTable.Add("BackgroundColor",MultiLang.ml.ml_string(98, "Background Color"));
			resourceTable.Add("BackgroundColorDescription",MultiLang.ml.ml_string(99, "Control Center Background Color"));
			resourceTable.Add("GroupBackgroundColor",MultiLang.ml.ml_string(100, "Group Background Color"));
			resourceTable.Add("GroupBackgroundColorDescription",MultiLang.ml.ml_string(101, "Control Center Group background Color"));
			resourceTable.Add("GroupOutlineColor",MultiLang.ml.ml_string(102, "Outline Color"));
			resourceTable.Add("GroupOutlineColorDescription",MultiLang.ml.ml_string(103, "Control Center Group Out line Color"));
			resourceTable.Add("LabelColor",MultiLang.ml.ml_string(104, "Label Color"));
			resourceTable.Add("LabelColorDescription",MultiLang.ml.ml_string(105, "Control Center Label Color"));

			resourceTable.Add("VESimulator",MultiLang.ml.ml_string(106, "Visual Editor Simulator"));
			// The same ml_string arguments (98, "Background Color") are reused under several
			// distinct keys here, in the drawing grid, Navigator and status groups. Each key gets
			// its own copy of whatever ml_string returns for those arguments.
			resourceTable.Add("SimulatorBkgColor",MultiLang.ml.ml_string(98, "Background Color"));
			resourceTable.Add("SimulatorBkgColorDescription",MultiLang.ml.ml_string(107, "Simulator Background Color"));
			resourceTable.Add("SimulatorGridColor",MultiLang.ml.ml_string(108, "Grid Color"));
			resourceTable.Add("SimulatorGridColorDescription",MultiLang.ml.ml_string(109, "Simulator Grid Color"));
			resourceTable.Add("SimulatorScaleColor",MultiLang.ml.ml_string(110, "Scale Color"));
			resourceTable.Add("SimulatorScaleColorDescription",MultiLang.ml.ml_string(111, "Simulator Scale Foreground Color"));
			resourceTable.Add("SimulatorScaleTextColor",MultiLang.ml.ml_string(112, "Text Color"));
			resourceTable.Add("SimulatorScaleTextColorDescription",MultiLang.ml.ml_string(113, "Simulator Text Foreground Color"));
			
			// The drawing grid group mirrors the simulator group above but uses its own key
			// prefix, "Drawing", so the two never collide.
			resourceTable.Add("VEDrawingGrid",MultiLang.ml.ml_string(114, "Drawing Grid"));
			resourceTable.Add("DrawingBkgColor",MultiLang.ml.ml_string(98, "Background Color"));
			resourceTable.Add("DrawingBkgColorDescription",MultiLang.ml.ml_string(115, "Drawing grid Background Color"));
			resourceTable.Add("DrawingGridColor",MultiLang.ml.ml_string(108, "Grid Color"));
			resourceTable.Add("DrawingGridColorDescription",MultiLang.ml.ml_string(116, "Drawing Grid Color"));
			resourceTable.Add("DrawingGridSize",MultiLang.ml.ml_string(117, "Grid Size"));
			resourceTable.Add("DrawingGridSizeDescription",MultiLang.ml.ml_string(118, "Drawing Grid Size"));

			// Literal values again, so these labels ignore MultiLang. Note the key is stored as
			// "NudegeValue" while its partner is "NudgeValueDescription". Each must be looked up
			// exactly as written.
			resourceTable.Add("GridValue", "Custom Grid Size");
			resourceTable.Add("GridValueDescription", "Value of the custom grid size");
			resourceTable.Add("NudegeValue","Nudge Distance");
			resourceTable.Add("NudgeValueDescription","Description of nudge Distance");
			resourceTable.Add("PasteOffset","Copy/Paste Offset");
			resourceTable.Add("PasteOffsetDescription","Description of copy/paste offset");

			resourceTable.Add("LogoFile",MultiLang.ml.ml_string(119, "Logo File"));
			// The label is a literal, but its description comes from ml_string(267) under the key
			// "ThresholdDescription", not "LogoIncludeThresholdDescription". So the pair cannot be
			// found by appending a suffix.
			resourceTable.Add("LogoIncludeThreshold","Large Logo Display Threshold(KB)");
			resourceTable.Add("ThresholdDescription",MultiLang.ml.ml_string(267, "Threshold for loading large logos. If logo file size is greater than threshold value bitmap is shown."));
			resourceTable.Add("LogoLinesLimit","Large Logo Display Truncation (Lines)");
			resourceTable.Add("LogoChunkSize","Large Logo Lasing Chunk Size (Lines)");
			resourceTable.Add("LogoChunkSizeDescription",MultiLang.ml.ml_string(198, "Large Logo Chunk Size (number of lines). Minimum should be 1000 lines"));
			
			// This is added after the chunk-size entries, away from "LogoLinesLimit". A Hashtable
			// keeps no insertion order, so where an entry sits in this method only matters for
			// which duplicate Add would throw.
			resourceTable.Add("LogoLinesLimitDescription",MultiLang.ml.ml_string(123, "If a logo contains more lines than this limit then the number of lines loaded to the drawing screen is limited to this value to avoid sluggish display."));
			// A literal description added before its name key on the next line. Order does not
			// affect lookup.
			resourceTable.Add("LogoLasingThresholdDescription","Threshold/limit value for lasing big logos. If logo file size is greater than threshold value then it is split into series of logos(chunks).");
			resourceTable.Add("LogoLasingThreshold","Large Logo Lasing Threshold/limit in (KB)");
			// Auto-generation labels are literals, so they stay in English.
			resourceTable.Add("AutoGenIncldCMD","Auto generate Includable CMD file");
			resourceTable.Add("AutoGenIncldCMDDescription","This option will generate Includable Command File whenever LMS design file is saved.");
			resourceTable.Add("AutoGenGeomCMD","Auto generate Geometric CMD file");
			resourceTable.Add("AutoGenGeomCMDDescription","This option will generate Geometric Command File whenever LMS design file is saved.");

			// Starts the rear-computer group. The heading key uses the "Catagory" spelling, as
			// "LaserConfigCatagory" does, while other headings use "Category".
			resourceTable.Add("RearCatagory",MultiLang.ml.ml_string(124, "Rear Computer"));
			resourceTable.Add("RearMachineName", MultiLang.ml.ml_string(125, "Rear Computer Name"));
			resourceTable.Add("RearMachineNameDiscription", MultiLang.ml.ml_string(126, "Host name (computer name) of the rear computer. This defaults to 'localhost' in single computer configurations."));
			resourceTable.Add("RearPath", MultiLang.ml.ml_string(127, "Rear computer Path"));
			// The description uses ml_string index 121, outside the run of neighbouring numbers.
			// Only the arguments passed decide the returned text.
			resourceTable.Add("RearPathDiscription", MultiLang.ml.ml_string(121, "Path of Rear Software (LaserHI)"));
			resourceTable.Add("ADCCOUNT",MultiLang.ml.ml_string(128, "ADC Count"));
			resourceTable.Add("ADCCOUNTDiscription",MultiLang.ml.ml_string(129, "ADC Counts for the Laser Hardware"));
			resourceTable.Add("WATTRANGE",MultiLang.ml.ml_string(130, "Watt Range"));
			resourceTable.Add("WATTRANGEDiscription",MultiLang.ml.ml_string(131, "Watt Range of the Laser Hardware"));
			// Keys are case-sensitive. "KILLREAR" is the name, its description is stored under
			// "KillRearOnExitDescription", and a lookup of "KillRear" returns null.
			resourceTable.Add("KILLREAR",MultiLang.ml.ml_string(132, "Close Rear On Exit "));
			resourceTable.Add("KillRearOnExitDescription",MultiLang.ml.ml_string(133, "Setting this option to True will close Rear Software when exiting the Front Software."));
			resourceTable.Add("MAXPowerCatagory",MultiLang.ml.ml_string(134, "Max Power"));

			
			// The aperture power keys use the "Discription" suffix, for example
			// "APP1POWERDiscription".
			resourceTable.Add("NOAPPPOWER",MultiLang.ml.ml_string(135, "No Aperture"));
			resourceTable.Add("NOAPPPOWERDiscription",MultiLang.ml.ml_string(136, "Max Power allowed with no Aperture"));
			resourceTable.Add("APP1POWER",MultiLang.ml.ml_string(137, "Aperture 1"));
			resourceTable.Add("APP1POWERDiscription",MultiLang.ml.ml_string(138, "Max Power allowed for Apperture 1"));
			resourceTable.Add("APP2POWER",MultiLang.ml.ml_string(139, "Aperture 2"));
			resourceTable.Add("APP2POWERDiscription",MultiLang.ml.ml_string(140, "Max Power allowed for Apperture 2"));

			// Input/output column headings. "BIT_DESCRIPTION" uses an underscore, unlike the
			// description keys elsewhere.
			resourceTable.Add("INPUT",MultiLang.ml.ml_string(141, "Input"));
			resourceTable.Add("BIT",MultiLang.ml.ml_string(142, "Bit"));
			resourceTable.Add("BIT_DESCRIPTION",MultiLang.ml.ml_string(143, "Description"));
			resourceTable.Add("OUTPUT",MultiLang.ml.ml_string(144, "Output"));

			// Command-file display settings. "BackColor" and "TextColor" reuse the same ml_string
			// arguments as other colour entries, under different keys.
			resourceTable.Add("BackColor",MultiLang.ml.ml_string(98, "Background Color"));
			resourceTable.Add("BackColorDescription",MultiLang.ml.ml_string(145, "Background Color in the Command File"));
			resourceTable.Add("TextColor",MultiLang.ml.ml_string(112, "Text Color"));
			resourceTable.Add("TextColorDescription",MultiLang.ml.ml_string(146, "Color of the Text in the Command File"));
			resourceTable.Add("Font",MultiLang.ml.ml_string(147, "Font"));
			resourceTable.Add("FontDescription",MultiLang.ml.ml_string(148, "Properties of Font in the command file"));
			resourceTable.Add("TextSize",MultiLang.ml.ml_string(149, "Text Size"));
			resourceTable.Add("TextSizeDescription",MultiLang.ml.ml_string(150, "Size of the Text in the Command File"));

			// Literal label and description. The description speaks of seconds, but nothing here
			// converts or checks the setting's value.
			resourceTable.Add("LaserConnectionTimeout","Laser Connection Timeout");
			resourceTable.Add("LaserConnectionTimeoutDiscription","Ceases trying to connect to a laser after this many seconds.");

			resourceTable.Add("BigTool",MultiLang.ml.ml_string(151, "Tool Bar"));
			// The description for "BigTool" is the label text plus a trailing space.
			resourceTable.Add("BigToolDescription",MultiLang.ml.ml_string(152, "Tool Bar " ));
			resourceTable.Add("NavBackColor", MultiLang.ml.ml_string(98, "Background Color"));
			resourceTable.Add("NavBackColorDescription",MultiLang.ml.ml_string(153, "Navigator Background Color"));
			resourceTable.Add("NavColor",MultiLang.ml.ml_string(154, "Foreground Color"));
			resourceTable.Add("NavColorDescription",MultiLang.ml.ml_string(155, "Navigator Foreground Color"));
			resourceTable.Add("NavOutLine1",MultiLang.ml.ml_string(156, "Outline 1 Color"));
			resourceTable.Add("NavOutLine1Description",MultiLang.ml.ml_string(157, "Color for the outline 1 of the Navigator"));
			resourceTable.Add("NavOutLine2",MultiLang.ml.ml_string(158, "Outline 2 Color"));
			resourceTable.Add("NavOutLine2Description",MultiLang.ml.ml_string(159, "Color for the outline 2 of the Navigator"));
			
			// In the status group, every description key passes the same ml_string arguments as
			// its name key, so each pair returns matching text.
			resourceTable.Add("StatusALLOutline",MultiLang.ml.ml_string(160, "All Outline Color"));
			resourceTable.Add("StatusALLOutlineDescription",MultiLang.ml.ml_string(160, "All Outline Color"));
			resourceTable.Add("StatusAllBkgColor",MultiLang.ml.ml_string(161, "All Background Color"));
			resourceTable.Add("StatusAllBkgColorDescription",MultiLang.ml.ml_string(161, "All Background Color"));
			resourceTable.Add("StatusOutLineColor",MultiLang.ml.ml_string(102, "Outline Color"));
			resourceTable.Add("StatusOutLineColorDescription",MultiLang.ml.ml_string(102, "Outline Color"));
			resourceTable.Add("StatusBkgColor",MultiLang.ml.ml_string(98, "Background Color"));
			resourceTable.Add("StatusBkgColorDescription",MultiLang.ml.ml_string(98, "Background Color"));
			resourceTable.Add("StatusTextColor",MultiLang.ml.ml_string(112, "Text Color"));
			resourceTable.Add("StatusTextColorDescription",MultiLang.ml.ml_string(112, "Text Color"));
			resourceTable.Add("StatusTextBkgColor",MultiLang.ml.ml_string(162, "Text Background Color"));
			resourceTable.Add("StatusTextBkgColorDescription",MultiLang.ml.ml_string(162, "Text Background Color"));
			
		    // Snap angle label and description. The extra indentation on this line has no effect.
		    resourceTable.Add("SnapAngle",MultiLang.ml.ml_string(163, "Snap Angle"));
			resourceTable.Add("SnapAngleDescription",MultiLang.ml.ml_string(164, "When Snap to Angle feature is On, an  object will snap to the nearest angle that is a multiple of Snap Angle."));

			resourceTable.Add("ShowLayerOrigin", MultiLang.ml.ml_string(165, "Show Layer Origin"));
			resourceTable.Add("ShowLayerOriginDescription",MultiLang.ml.ml_string(166, "Select whether to display layer origin"));

			// Startup file option. The value is a question-style label, stored like any other
			// text.
			resourceTable.Add("StartUpLMSFile",MultiLang.ml.ml_string(199, "Load last opened file at Startup?")); 
			resourceTable.Add("StartUpLMSFileDescription",MultiLang.ml.ml_string(200, "Set this property to True if you want Design View to load the last opened LMS file each time LMS is launched."));

			// Laser error, warning and shutter output labels. Their group heading "EWS" is added
			// after them, which makes no difference to lookups.
			resourceTable.Add("Warning",MultiLang.ml.ml_string(201, "Laser warning"));  
			resourceTable.Add("Error",MultiLang.ml.ml_string(202, "Laser error"));  
			resourceTable.Add("Shutter",MultiLang.ml.ml_string(203, "Shutter"));  
			resourceTable.Add("WarningDiscription",MultiLang.ml.ml_string(204, "Assign an output bit for laser warnings"));  
			resourceTable.Add("ErrorDiscription",MultiLang.ml.ml_string(205, "Assign an output bit for laser errors"));  
			resourceTable.Add("ShutterDiscription",MultiLang.ml.ml_string(206, "Assign an output bit for shutter"));  
			resourceTable.Add("EWS",MultiLang.ml.ml_string(207, "Laser Errors,Warnings and Shutter"));  


			// Axis keys. "SystemAxis" is the heading and "SystemAxis1" to "SystemAxis4" are
			// separate keys, and only these four numbered keys exist. "AxisDescription" is the
			// only description in the group besides the DLL name, axis and COM port ones below.
			resourceTable.Add("SystemAxis", MultiLang.ml.ml_string(208, "Axis Setup"));  
			resourceTable.Add("AxisDescription", MultiLang.ml.ml_string(209, "System Axis"));  
			resourceTable.Add("SystemAxis1", MultiLang.ml.ml_string(210, "Axis controller 1"));  
			resourceTable.Add("SystemAxis2", MultiLang.ml.ml_string(211, "Axis controller 2"));  
			resourceTable.Add("SystemAxis3", MultiLang.ml.ml_string(212, "Axis controller 3"));  
			resourceTable.Add("SystemAxis4", MultiLang.ml.ml_string(213, "Axis controller 4"));  

			resourceTable.Add("AxisDllName", MultiLang.ml.ml_string(214, "DLL Name"));  
			resourceTable.Add("AxisDllNameDescription", MultiLang.ml.ml_string(215, "DLL which required for axis control"));  

			resourceTable.Add("SupportedAxis", MultiLang.ml.ml_string(216, "Axis"));              
			// The comma-separated format described here is only text. The table does not parse or
			// check axis lists.
			resourceTable.Add("SupportedAxisDescription", MultiLang.ml.ml_string(217, "Axis supported by the DLL. List axis with comma seperator e.g: X,Y"));  

			resourceTable.Add("ComPort", MultiLang.ml.ml_string(218, "COM Port"));  
			resourceTable.Add("ComPortDescription", MultiLang.ml.ml_string(219, "COM port"));  

			// Auto-load and auto-run labels. "AutomaticCMD" and "AutomaticEXE" are group headings
			// with no description partner.
			resourceTable.Add("AutomaticCMD", MultiLang.ml.ml_string(231, "Auto Load/Run CMD")); 
			resourceTable.Add("AutoLoadCMD", MultiLang.ml.ml_string(232, "Auto Load ")); 
			resourceTable.Add("AutoLoadCMDDescription", MultiLang.ml.ml_string(233, "Setting this to True will automatically Load .CMD/.LMS file at startup.")); 

			resourceTable.Add("AutomaticEXE",MultiLang.ml.ml_string(234, "Auto Run Exe"));
			resourceTable.Add("AutoRunEXE",MultiLang.ml.ml_string(235, "Auto Run"));
			resourceTable.Add("AutoRunEXEDescription",MultiLang.ml.ml_string(236, "Setting this to True will automatically Run the executable at startup."));
			
			// The description is added before its name key "AutoRunCMD". Since lookup is by hash,
			// that order has no effect.
			resourceTable.Add("AutoRunCMDDescription",MultiLang.ml.ml_string(237, "Setting this to True will automatically Load and Run .CMD/.LMS at startup."));
			resourceTable.Add("AutoRunCMD",MultiLang.ml.ml_string(238, "Auto Run .CMD/.LMS file."));

			resourceTable.Add("CMDFileName",MultiLang.ml.ml_string(239, "File name"));
			resourceTable.Add("CMDFileNameDescription",MultiLang.ml.ml_string(240, "Full file path to .CMD or .LMS file"));

			resourceTable.Add("CloseLMSAfterLoad",MultiLang.ml.ml_string(241, "Close LMS after auto run"));
			// The note about command-line argument 0 is part of the description text. Nothing in
			// this class acts on it.
			resourceTable.Add("CloseLMSAfterLoadDescription",MultiLang.ml.ml_string(242, "Setting this to True will close LMS after auto run. Note: Need to run LMS from the command line (argument 0) to reset this property."));

			resourceTable.Add("AutoRunExePath",MultiLang.ml.ml_string(243, "Auto run exe file path"));
			resourceTable.Add("AutoRunExePathDescription",MultiLang.ml.ml_string(244, "Full file path to the auto run exe"));

			resourceTable.Add("KeepExeRunningAtLMSExit",MultiLang.ml.ml_string(245, "Keep Exe Running at Exit"));
			resourceTable.Add("KeepExeRunningAtLMSExitDescription",MultiLang.ml.ml_string(246, "Setting this to True will keep the Auto run exe running even after exiting LMS."));

			// "ApplicationConfiguration", "AppConfig" and "AppConfigDes" are three distinct keys
			// that pass the same ml_string arguments, so all three get the same text.
			resourceTable.Add("ApplicationConfiguration",MultiLang.ml.ml_string(247, "Application Configuration"));
			resourceTable.Add("AppConfig",MultiLang.ml.ml_string(247, "Application Configuration"));
			resourceTable.Add("AppConfigDes",MultiLang.ml.ml_string(247, "Application Configuration"));
			// Vision-system entries are literals and use the "Des" or "Desc" suffix.
			resourceTable.Add("EnableVision","Enable Vision System");
			resourceTable.Add("EnableVisionDes","Select whether to enable vision System.");

			// This key contains a space. Hashtable accepts any non-null key, so a caller must pass
			// "Vision System" with the space to find it.
			resourceTable.Add("Vision System","Vision System");

			// The value is the same text as the key, with no space.
			resourceTable.Add("VisionRange","VisionRange");
			resourceTable.Add("HorizontalMirror","HorizontalMirror");
			resourceTable.Add("HorizontalMirrorDes","Enable this property to configure the vision system with horizontal mirror");
			resourceTable.Add("VerticalMirror","VerticalMirror");
			resourceTable.Add("VerticalMirrorDes","Enable this property to configure the vision system with vertical mirror");
			resourceTable.Add("CameraOrientation","Camera Orientation");
			resourceTable.Add("CameraOrientationDesc","Orientation of the Vision System Camera.");

			// Added after the other vision keys, which is fine because position has no effect on
			// lookup.
			resourceTable.Add("VisionRangeDesc","Possible heights (in Inches) of the rectangles that are used for vision calibration.");

			// Fill-parameter defaults. The heading's English text ends with a full stop.
			resourceTable.Add("FillingParamCategory", MultiLang.ml.ml_string(248, "Filling Parameters."));
			resourceTable.Add("FillingAngle",MultiLang.ml.ml_string(249, "Filling Angle (Degrees)"));
			resourceTable.Add("FillingAngleDescription",MultiLang.ml.ml_string(250, "Default angle used when adding a new fill."));
			// The label is built by joining ml_string's result, CBase.Units.ToString() and ")."
			// This runs only once, inside the static constructor, so the unit shown is whatever
			// Units held when the class was first used. For example, if Units then printed as
			// Inches, every later lookup returns "Line Gap (Inches).", even after Units changes.
			resourceTable.Add("FillLineGap", MultiLang.ml.ml_string(251, "Line Gap (") + CBase.Units.ToString() + ").");
			resourceTable.Add("FillLineGapDescription",MultiLang.ml.ml_string(252, "Default line gap used when adding a new fill."));
			// Built the same way as the line gap label, so it also keeps the unit captured when
			// the class was first used.
			resourceTable.Add("FillBorderGap", MultiLang.ml.ml_string(253, "Border Gap (") + CBase.Units.ToString() + ").");
			resourceTable.Add("FillBorderGapDescription",MultiLang.ml.ml_string(254, "Default border gap used when adding a new fill."));

			// Status polling and network-start labels. The values mentioned in the text are not
			// enforced here.
			resourceTable.Add("StatusRefreshInterval", MultiLang.ml.ml_string(255, "Status Refresh interval (ms) "));
			resourceTable.Add("StatusRefreshIntervalDescription", MultiLang.ml.ml_string(256, "User can increase/decrease polling intervel for status display. typically 1000ms."));
			resourceTable.Add("NetworkSettleTime", MultiLang.ml.ml_string(257, "Rear computer's Network Settling Time (ms) "));
			resourceTable.Add("NetworkSettleTimeDescription", MultiLang.ml.ml_string(258, "Time takes for the Rear computer to boot up and be accessible across network. Increase this in Dual systems if Front not initialising at start-up. "));
			resourceTable.Add("NetworkRetryCount", MultiLang.ml.ml_string(259, "Number of retries to find Rear computer's in the network "));
			resourceTable.Add("NetworkRetryCountDescription", MultiLang.ml.ml_string(260, "Front will retries this number of times for the availabilty of Rear Computer in the network at the Startup. Useful in Dual computer systems. "));

			resourceTable.Add("EnableCustomErrorCorrection", MultiLang.ml.ml_string(261, "Enable Custom Error Correction"));
			// Here the key itself is the result of ml_string(272, ...), not a literal. A lookup
			// must pass whatever text that call returned during initialization. If that text
			// equals a key already in the table, Add throws and the class fails to initialize.
			resourceTable.Add(MultiLang.ml.ml_string(272, "EnableCustomErrorCorrectionDescription"), MultiLang.ml.ml_string(262, "Changes the Error Correction utility to mark in a smaller area and take measurements from the center of the sqaure. (Custom systems )"));
			// Lasing-area labels give their unit in the text ("[in inches]"), unlike the fill
			// gaps, which append CBase.Units.
			resourceTable.Add("LasingAreaX", MultiLang.ml.ml_string(263, "Width of Lasing Area [in inches]"));
			resourceTable.Add("LasingAreaXDescription", MultiLang.ml.ml_string(264, "Width of the Lasing Area for custom marking systems. This is smaller than the Field width used in rear software"));
			resourceTable.Add("LasingAreaY", MultiLang.ml.ml_string(265, "Height of Lasing Area [in inches]"));
			resourceTable.Add("LasingAreaYDescription", MultiLang.ml.ml_string(266, "Height of the Lasing Area for custom marking systems. This is smaller than the Field width used in rear software"));

			// Both the key and the value come from ml_string. The lookup key is the returned text,
			// not the literal "GraphicsConverterSettings" unless ml_string returns exactly that.
			resourceTable.Add(MultiLang.ml.ml_string(268, "GraphicsConverterSettings"), MultiLang.ml.ml_string(269, "Settings for the Graphics Conversion"));
			// Same as above: the "ConverterMode" key is computed, so callers must look it up by
			// the string ml_string produced at initialization.
			resourceTable.Add(MultiLang.ml.ml_string(270, "ConverterMode"), MultiLang.ml.ml_string(271, "Change the Graphics Conversion mode. Custom conversion can be used to make real and Integer logos. Default conversion makes Integer logos."));

			// Properties Custom GUI
			resourceTable.Add("Simulator", "Simulator View");
			// "SimBackgroundColor" has no description key, while the other Sim colours use the
			// "Desc" suffix. These are separate from the "SimulatorBkgColor" keys added earlier.
			resourceTable.Add("SimBackgroundColor", "Background Color");
			resourceTable.Add("SimGridColor", "Grid Color");
			resourceTable.Add("SimGridColorDesc", "Color for the display grid");
			resourceTable.Add("SimMoveColor", "Move Color");
			resourceTable.Add("SimMoveColorDesc", "If moves are shown use this color");
			resourceTable.Add("SimDrawingColor", "Drawing Color");
			resourceTable.Add("SimDrawingColorDesc", "Color for simulated objects");
			resourceTable.Add("SimCrosshairColor", "Crosshair Color");
			resourceTable.Add("SimCrosshairColorDesc", "Color for the center crosshair");

			// Hardware simulation labels. The "Desc" values are literal placeholder-style text,
			// stored like any other string.
			resourceTable.Add("HardwareSimulation", "Hardware Simulation");
			resourceTable.Add("DigitalInputs", "Digital Inputs");
			resourceTable.Add("DigitalInputsDesc", "Digital Inputs Description");
			resourceTable.Add("DigitalOutputs", "Digital Outputs");
			resourceTable.Add("DigitalOutputsDesc", "Digital Outputs Description");
			resourceTable.Add("SerialInputs", "Serial Inputs");
			resourceTable.Add("SerialInputsDesc", "Serial Inputs Description");
			resourceTable.Add("SerialOutputs", "Serial Outputs");
			resourceTable.Add("SerialOutputsDesc", "Serial Outputs Description");

			// Status polling label under the key "StatusReport", with a "Discription" partner.
			resourceTable.Add("StatusReport", "Poll Status");        
			resourceTable.Add("StatusReportDiscription", "Enables polling the laser for status messages.");

			// This is the last entry. Anything added after it must also have a key not used
			// anywhere above.
			resourceTable.Add("GlueColor","Glue Color");
			resourceTable.Add("GlueColorDescription", "Display Color of the objects glued to the canvas");
            //----End of Custom Properties GUI

		}


		/// <summary>
		/// Looks up zKey in the shared table. Calling it first triggers the static constructor. A
		/// key that was never added makes the Hashtable indexer return null, so the method returns
		/// null. For example, "gst0" returns null because matching is case-sensitive and only
		/// "GST0" exists. A null zKey makes the indexer throw ArgumentNullException.
		/// </summary>
		public static string GetResourceText(string zKey) 
		{
			// The cast turns the stored object back into a string. A null from a missing key
			// passes through the cast as null.
			return (string)resourceTable[zKey];
		}

	}
}
