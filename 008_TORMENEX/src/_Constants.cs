/*
 * Declares shared value types for the namespace: one struct of public fields and a set of enums.
 * Most enums give every member an explicit number, but some number their members implicitly from
 * the one before. In those enums, inserting a member moves the value of every later member.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace TORMENEX
{
	/// <summary>
	/// Being a struct, CTParameters is copied on assignment and when passed by value, so changes
	/// made to a copy do not reach the original; a default instance has every field at zero.
	/// </summary>
	public struct CTParameters
	{
		public double CTTotalMoves;
		public double CTTotalDraws;
		public int CTGST0;
		public int CTGST2;
		public int CTGST3;
		public int CTGST4;
		public int CTGST5; 
		public int CTGST6; 
		public System.Drawing.PointF CTLastPoint;
		public int   CTLastOperation;
		public double CTMaxHeight;
		public double CTMinHeight;
		public double CTMaxWidth;
		public double CTMinWidth;
	}

    public enum EAperture
    {
        /// <summary>
        /// The Description strings are text for anything that reads DescriptionAttribute; the
        /// numeric values stay 0, 1 and 2.
        /// </summary>
        [Description("Aperture Size NONE")]
        Aperture0 = 0,
        [Description("Aperture Size SMALL")]
        Aperture1 = 1,
        [Description("Aperture Size LARGE")]
        Aperture2 = 2,
    }

    public enum EAppConfig {EBasic = 0, EAdvanced = 1}

    public enum EAxis:int { X = 0, Y = 1, Z = 2 , R = 3}

    public enum EBeamMode { Continuous = 0, Pulsed = 1 };

    /// <summary>
    /// Uses the same numbers, 0 and 1, as EBeamMode, so casting a value between the two maps
    /// Continues to Continuous and Pulsed to Pulsed.
    /// </summary>
    public enum EBeamModeOLD { Continues = 0, Pulsed = 1 };

    /// <summary>
    /// Numbering starts at 1, so the default value 0 of an ECardType field is not a named member.
    /// </summary>
    public enum ECardType: int { HFP = 1, APEX = 2, EMCC = 3 }

    /// <summary>
    /// Only Normal has an explicit value; PBCmd, Includable and Geometric follow as 1, 2 and 3.
    /// </summary>
    public enum ECMDFileType
    {
        [Description("Normal")]
        Normal = 0,
        [Description("Program Builder")]
        PBCmd,
        [Description("Includable")]
        Includable,
        [Description("Geometric")]
        Geometric
    };

    public enum EComputerConfig { Single = 0, Dual = 1}

    public enum EControlerType { None = 0, EZStepper = 1, OEM750 = 2, CustomAxis = 3,PCON = 4,A3200 = 5 }

    public enum EDataType { None = 0, String = 1, Integer = 2, Double = 3, Boolean = 4, CmpDouble = 5, CmpString = 6, CmpInteger = 7, CmpBool = 8, Enum = 9}

    /// <summary>
    /// Values count up from hh = 0, so hh12 is 1, hh24 is 2 and Seperator is 17.
    /// </summary>
    public enum EDateCodeType {hh=0, hh12,hh24, mm, ss, Shift, ampm,D,DD,DDD,DAY,M,MM,MMM,MONTH,YY,YYYY, Seperator}

    public enum EEntity {None = 0,Project,Layer,Element,Property,Location,MenuItem,ObjectType,UnitMM,UnitInch}
    
    public enum EEventType { PreEvent = 0, PostEvent = 1}

    public enum EFillStyle 
    {
        [Browsable(true)] None = 0,
        [Browsable(true)] Line = 1, 
        [Browsable(true)] Line_Double = 2, 
        [Browsable(true)] Line_Serpentine = 3, 
        [Browsable(true)] Line_SerpentineConnected = 4, 
        [Browsable(true)] Net_TwoLines = 5, 
        [Browsable(true)] Net_ThreeLines = 6, 
        [Browsable(true)] Offset_Hatch_Out_To_In = 7, 
        [Browsable(true)] Offset_Hatch_In_To_Out = 8 
    }

    public enum EFontType { Standard = 0, Custom = 1 }

    public enum EGCUMode {Default = 0, Custom = 1}

    public enum EGridSizes { Small = 0, Medium = 1, Large = 2, Custom = 3 }

    /// <summary>
    /// Every member after None = 0 is numbered by position, so adding one anywhere but the end
    /// shifts the value of every message after it.
    /// </summary>
    public enum EInvokeMsg {None=0, Compiled, Loaded, Started, Paused, Stopped, HW_Initialize,HS_Initialize,HS_UnInitalize,HS_Connect,HS_DisConnect,HS_Stop,
                        Initialized, UnInitialized, InitializeFail, StartFail, StopFail, PauseFail,
                        Stop, Pause, LoadCBN, StartCBN, StartCMD, StartLMS, CompileCMD, CompileLoadCMD, SaveCMDFile, SaveLMSFile,
                        LaseModeSelected, SimulationModeSelected,SimulationModeSelect,SwitchToMCC,SwitchToVE,SwitchToCE,UpdateCycleTime,  SimulateLMS, SimulateCMD,
                        OpenFile,AutoLoad,AutoRunExe,ErrorMessage,PreViewMessage,
                        UpdateObject, ChangeInvalid, ChangeValid, ChangeSelection, RefreshGridSelect,
                        UpdateRenderTxtAttrib, ChangeName, SubD, SubDOff, CursorWait, CursorArrow,
                        UpdateGridVar, UpdateBounds, UpdateScreenForBLKFile, PumpDatabases, waitFromToltipCall,
                        JobStarted, JobPatternFinished, JobFinished, JobDegraded, ReInitializeGalvos,
                        DesignObjectPropertyChanged, DesignObjectGridSelectionLost,
                        DesignObjectGridSelectionGained, AbortEPaperCall, SetUserLabels, LayersWarning,
                        PumpAxisLogFile, StepStarted, StepFinished, StepPatternFinished, StepError,
                        GridSetSelection, AddLaserToTreeView, SelectLaserInTreeView, RemoveLaserFromTreeView,
                        RefreshLaserTreeView, AddCLasermcToTreeView, SelectCLaserInTreeView,
                        RemoveCLaserFromTreeView, RefreshCLaserTreeView, UpdateCLaserProperties,
                        NullOutProperties, NullOutTreeSelection, RemoveSelectedFromSelectList,
                        AddSelectedToSelectList, AddSelectedToSelectListCancel,
                        IM_COMPILE, IM_LOAD, IM_START, IM_SIMULATE, IM_START_RUNNING, IM_START_FINISH, IM_MARKING_FINISHED, IM_QUIT_OPERATION,
                        IM_SYSTEM_STANDBY, IM_SYSTEM_STANDBY_TIMEOUT, IM_SYSTEM_ENG_OFF, IM_PROCESS_SENSOR, IM_SIMULATOR_ON, IM_SIMULATOR_OFF,
                        IM_ASSUME_OBJECTIVE_POSITION, IM_ASSUME_PROCESS_POSITION, IM_CHANGE_APERTURE
    };

    public enum EJobWizardReturn : short { None = 0, NewJob = 1, Cancel = 2, OpenExisting = 3, OpenLMT = 4 };

	/// <summary>
	/// Backed by byte, matching the byte cast and byte.Parse that JobWizSettings uses to save and
	/// load it.
	/// </summary>
	public enum EJobWizLastOpenTab:byte	{New = 0, Templates = 1, Existing = 2}

	public enum ELanguages { English = 0, German = 1, Japanese = 2 }

    /// <summary>
    /// Members up to ProWriterDL8 are numbered by position from Custom = 0, so Aurora is 5,
    /// FAReserved is 31 and ProWriterDL8 is 40; ProWriterFC20 is set to 45, which leaves 41 to 44
    /// without a name.
    /// </summary>
    public enum ELaserType
    {
        Custom = 0,
        Icon,
        Insignia,
        Concorde,
        DeepEngraver,
        Aurora,
        ProWriterLamp,
        ProWriterDiode,
        ProWriterCO2,
        ProWriterFiber,
        Retro,
        ProWriterL80,
        ProWriterL100,
        ProWriterLDE,
        ProWriterL99,
        ProWriterD10,
        ProWriterD20,
        ProWriterD25,
        ProWriterD50,
        ProWriterH15,
        ProWriterC10,
        ProWriterC25,
        ProWriterC50,
        ProWriterC80,
        ProWriterF20,
        ProWriterF30,
        FALitD10,
        FALitD20,
        FALitD25,
        FALitD50,
        FALitF20,
        FAReserved,
        ProWriterF50,
        ProWriterF100,
        ProWriterF10,
        ProWriterCO2B,
        ProWriterS10,
        ProWriterS20,
        ProWriterS30,
        ProWriterS40,
        ProWriterDL8,
        ProWriterFC20 = 45
    }

	
}
