/*
 * Builds up the pieces of a generated command file before they are written out. CInvokeArgs
 * bundles a method, entity, object type, payload object and info string for a single call.
 * CCmdText collects text in one string, ending each WriteLine with CRLF and counting those lines.
 * CCmdArg owns one CCmdText buffer per section of the output, plus registries for fonts, hatch
 * styles, variables and include libraries. Duplicates are avoided by searching the text already
 * collected, and new include lines take a slot number from a counter that starts at 200. CCmdArg
 * also carries the shared generation state: the writer, the current indent, layer and object,
 * selection options and axis event flags.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace TORMENEX
{
  /// <summary>
  /// Plain container with no checks; the default constructor sets every enum to None, the object to
  /// null and the info to an empty string.
  /// </summary>
  public class CInvokeArgs
  {
    private EMethod  m_method;
    private EObjectType  m_type;
    private EEntity m_entity;
    private object    m_object;
    private string    m_info ;

    // Constructors
    public CInvokeArgs(){
        m_method = EMethod.None;
        m_type = EObjectType.None;
        m_entity = EEntity.None;
        m_object = null;
        m_info = "";
      }
    // constructor
    public CInvokeArgs(EMethod eMethod, EEntity eEntity, EObjectType eType, object ob, string zInfo){
      m_method = eMethod;
      m_type = eType;
      m_object = ob;
      m_entity = eEntity;
      m_info = zInfo;
    }
    /// <summary>
    /// Same as the five-argument constructor, except that Info is set to an empty string.
    /// </summary>
    public CInvokeArgs(EMethod eMethod, EEntity eEntity, EObjectType eType, object ob ){
      m_method = eMethod;
      m_type = eType;
      m_object = ob;
      m_entity = eEntity;
      m_info = "";
    }
    // retrieve methords
    public EMethod Method{
      get{return m_method;}
      set{m_method= value;}
    }
    public EEntity Entity
    {
        get { return m_entity; }
        set { m_entity = value; }
    }
    public EObjectType Type
    {
        get { return m_type; }
        set { m_type = value; }
    }
    public object Object{
      get{return m_object;}
      set{m_object = value;}
    }
    public string Info{
      get{return m_info;}
      set{m_info = value;}
    }
}

  /// <summary>
  /// Accumulates text by string concatenation, so every append copies the whole buffer collected so
  /// far.
  /// </summary>
  public class CCmdText
  {
    private string m_CmdList ="";
    /// <summary>
    /// Counts only the calls to WriteLine; Write adds text without changing it.
    /// </summary>
    private long m_nLines=0;

    public CCmdText(){
      m_CmdList = "";
      m_nLines = 0;
    }
    public string CmdList
    {
      get{return m_CmdList;}
      set{m_CmdList = value;}
    }

    /// <summary>
    /// For example, WriteLine("A") on an empty buffer leaves "A\r\n" with a count of 1.
    /// </summary>
    public void WriteLine(string zCommand)
    {
      zCommand = zCommand + "\r\n";
      m_CmdList = m_CmdList + zCommand;
      m_nLines++;
    }

    public void WriteLine()
    {
      m_CmdList = m_CmdList + "\r\n";
      m_nLines++;
    }


    /// <summary>
    /// Adds no line end and does not count, so a later WriteLine finishes the same line.
    /// </summary>
    public void Write(string zCommand)
    {
      m_CmdList = m_CmdList + zCommand;
    }
    /// <summary>
    /// Discards the collected text and resets the count; nothing is sent anywhere.
    /// </summary>
    public void Flush()
    {
      m_CmdList = "";
      m_nLines = 0;
    }
   }

  /// <summary>
  /// The field initialisers create every section buffer and list, so the getters never return null
  /// unless a settable one is replaced.
  /// </summary>
  public class CCmdArg
  {
    // classes to hold cmd data
    private CCmdText m_PreCmdList = new CCmdText();
    private CCmdText m_PostCmdList = new CCmdText();
    private CCmdText m_CmdList = new CCmdText();
    private CCmdText m_SystemCmdList = new CCmdText();
    private CCmdText m_VarDimCmdList = new CCmdText();
    private CCmdText m_VarSystemDimCmdList = new CCmdText();
    private CCmdText m_VarInitCmdList = new CCmdText();
    private CCmdText m_VarPBDimCmdList = new CCmdText();
    private CCmdText m_LaseList = new CCmdText();
    private CCmdText m_PreLaseList = new CCmdText();
    private CCmdText m_PostLaseList = new CCmdText();
    private CCmdText m_LogoList = new CCmdText();
    private CCmdText m_HatchStylesList = new CCmdText();
    private CCmdText m_FontStylesList = new CCmdText();
    private CCmdText m_SupportFunctionsCmdList = new CCmdText();
    private CCmdText m_EventCmdList = new CCmdText();
    private CCmdText m_BarcodeIncludeList = new CCmdText();
    private CCmdText m_LibraryIncludeList = new CCmdText();
    private CCmdText m_LocalVarList = new CCmdText();
    private CCmdText m_AxisCmd = new CCmdText();
    
    /// <summary>
    /// Buffers for job-level calls made before and after events, exposed as JobLevelPreEventCalls
    /// and JobLevelPostEventCalls.
    /// </summary>
    private CCmdText m_JobPreEventCmdList = new CCmdText();
    private CCmdText m_JobPostEventCmdList = new CCmdText();

    private CCmdText m_JobOnInitCmdList = new CCmdText();
    private CCmdText m_JobOnExitCmdList = new CCmdText();
    public CCmdText JobOnInitCmdList
    {
      get{return m_JobOnInitCmdList;}
    }
    public CCmdText JobOnExitCmdList
    {
      get{return m_JobOnExitCmdList;}
    }
    private CCmdText m_CmdOnClose = new CCmdText();

    private System.Collections.ArrayList  m_ColorList = new System.Collections.ArrayList();
    private System.Collections.ArrayList  m_HatchColorList = new System.Collections.ArrayList();

    private string m_zCurrentObjName = "";
    /// <summary>
    /// ReduceIndent removes this many characters from the end of an indent, so its length sets the
    /// size of one indent step.
    /// </summary>
    private string m_zDefaultIndentSize = "  ";
    private string m_zFileName = "";
    private string m_zDirectory = "";
    private string m_zSubDirectory = "";

    /// <summary>
    /// Fonts registered so far; refs are handed out from m_nTTFontRef starting at 1, so 0 can mean
    /// not registered.
    /// </summary>
    private System.Collections.ArrayList m_TTFontsUsed = new System.Collections.ArrayList();
    private int m_nTTFontRef = 0;

    private System.Collections.ArrayList m_HatchStylesUsed = new System.Collections.ArrayList();
    private int m_nHatchStyleRef = 0;

    private string m_zCurrentLayerName = "";
    /// <summary>
    /// Slot number appended to the next new include line; the include methods advance it after each
    /// line they add.
    /// </summary>
    private int m_nIncludeSlot = 200;

    private double m_LMSFileVersion = 3.0;
    private System.IO.TextWriter m_TextWriter;
    private bool m_bLayersFirstPass = true;
    private int m_nLayersForFlag = 0;
    private System.Collections.ArrayList m_SelectedList = new System.Collections.ArrayList();
    private ECMDFileType m_cmdFileType = ECMDFileType.Normal; // is this normal (native) LCG file? (or from other system such as Lite Cut)
    private bool m_bSelectionOnly = false;
    private bool m_bIncludeParameters = false;
    private bool m_bCreateFunction = false;
    /// <summary>
    /// Starts at Border until a caller sets CurrentPassType.
    /// </summary>
    private EPassType m_nCurrentPassType = EPassType.Border; //default
    private StringCollection m_AxisIncludes = new StringCollection();
    private Boolean AxisEnable = false;
    private Boolean bNeedZAxisRepositionCmd = false;
    private Boolean zAxisEventPresent = false; //Flags that a event with a Z axis object in the event has been found
    private Boolean xyAxisEventPresent = false; //Flags that a event with a XY axis object in the event has been found
    private Boolean rAxisEventPresent = false; //Flags that a event with a R axis object in the event has been found

    /// <summary>
    /// m_zIndent and m_varManager are not set here, so CurrentIndent and VarManager stay null until
    /// assigned. ReduceIndent and AddPBVariable(string) need them to be set first.
    /// </summary>
    public CCmdArg(System.IO.TextWriter textWriter)
    {
      m_TextWriter = textWriter;
      m_PreObject = null;
    }

    //Main command file creation text writer
    public System.IO.TextWriter Writer
    {
      get{return m_TextWriter;}
    }
    // returns index of added or already added font in the cmd file
    public int AddTTFont(STTFontInfo ttFont)
    {
      // Returns the new ref only when no font with the same Name is registered; for a name already
      // registered it returns 0, and IsTTFontInUse gives the existing ref. Example: fonts A, B, A
      // return 1, 2, 0.
      int nRef = 0;
      if(IsTTFontInUse(ttFont) == 0){
        m_nTTFontRef++;
        ttFont.Ref = m_nTTFontRef;
        m_TTFontsUsed.Add(ttFont);
        nRef = m_nTTFontRef;
      }
      return nRef;
    }
    // return Ref index if in use 
    public int IsTTFontInUse(STTFontInfo ttFont)
    {
      // Matches on Name only and returns the Ref of the first match, or 0 when none match.
      int nRef=0;
      foreach(STTFontInfo ttFontLocal in m_TTFontsUsed)
      {
        if(ttFontLocal.Name == ttFont.Name){
          nRef = ttFontLocal.Ref;
          break;
        }
      }
      return nRef;
    }
     
    // returns index of added or already added hatch style in the cmd file
    public int AddHatchStyle(SHatchStyleInfo hatchStyle)
    {
      // Same scheme as AddTTFont: a new style gets the next ref, while a style that is already
      // registered returns 0.
      int nRef = 0;
      if(IsHatchStyleInUse(hatchStyle) == 0){
        m_nHatchStyleRef++;
        hatchStyle.Ref = m_nHatchStyleRef;
        m_HatchStylesUsed.Add(hatchStyle);
        nRef = m_nHatchStyleRef;
      }
      return nRef;
  
    }
    // return Ref index if in use 
    public int IsHatchStyleInUse(SHatchStyleInfo hatchStyle)
    {
      int nRef=0;
      foreach(SHatchStyleInfo ttStyleLocal in m_HatchStylesUsed)
      {
        // A style counts as registered only when all four fields compare equal.
        if(
          ttStyleLocal.Style == hatchStyle.Style &&
          ttStyleLocal.HatchAngle == hatchStyle.HatchAngle &&
          ttStyleLocal.LineGap == hatchStyle.LineGap  &&
          ttStyleLocal.BorderGap == hatchStyle.BorderGap
          ){
          nRef = ttStyleLocal.Ref;
          break;
        }
      }
      return nRef;
    }
 
    public void AddGlobalVariable(string zVarName, string zType)
    {
      // The duplicate check is a plain substring search over the whole buffer, so any existing
      // text containing this line suppresses it. The same name with a different type gives a
      // second DIM line.
      if(VarDimCmdList.CmdList.LastIndexOf("DIM " +zVarName + " AS " + zType)    == -1){
        VarDimCmdList.WriteLine("DIM " +zVarName + " AS " + zType);
      }
    }
    public void AddGlobal2DArray(string zArrayName,string zType, int dimension1, int dimension2)
    {
      string zDim;
      // For example, ("P", "DOUBLE", 3, 4) produces "DIM P(3,4) AS DOUBLE".
      zDim = "DIM " + zArrayName + "(" + dimension1 +"," + dimension2 +  ") AS " + zType;
      if(VarDimCmdList.CmdList.LastIndexOf(zDim) == -1){
        VarDimCmdList.WriteLine(zDim);
      }      
    }

    public void AddSystemVariable(string zVarName, string zType)
    {
      // Kept in a separate buffer from the DIM lines and uses the SYSTEM keyword; duplicates are
      // checked the same way.
      if (VarSystemDimCmdList.CmdList.LastIndexOf("SYSTEM " + zVarName + " AS " + zType) == -1)
      {
          VarSystemDimCmdList.WriteLine("SYSTEM " + zVarName + " AS " + zType);
      }
    }
    
    public void AddLocalVariable(string zVarName, string zType)
    {
      // Same substring duplicate check as AddGlobalVariable, but writes to the local variable
      // buffer.
      if(LocalVarCmdList.CmdList.LastIndexOf("DIM " +zVarName + " AS " + zType)    == -1){
        LocalVarCmdList.WriteLine("DIM " +zVarName + " AS " + zType);
      }
    }

    public void AddPBVariable(string zVarName, string zType)
    {
      // Needs VarManager to be set. The variable is marked as a PB variable even when its DIM line
      // is already present.
      CVariable variable  = VarManager.GetVariable(zVarName);
      variable.IsPBVariable = true;
      if(VarPBDimCmdList.CmdList.LastIndexOf("DIM " +zVarName + " AS " + zType)    == -1){
        VarPBDimCmdList.WriteLine("DIM " +zVarName + " AS " + zType);
      }      
    }
    public void AddPBVariable(CVariable variable)
    {
      variable.IsPBVariable = true;
      string zType = "";
      // Plain and Cmp variants map to the same keyword, and None is written as STRING. Any other
      // type leaves zType empty, so no line is written, although the flag above is already set.
      switch(variable.Type)
      {
        case EDataType.Boolean:
        case EDataType.CmpBool:
          zType = "BOOLEAN";
          break;
        case EDataType.Double:
        case EDataType.CmpDouble:
          zType = "DOUBLE";
          break;
        case EDataType.Integer:
        case EDataType.CmpInteger:
          zType = "INTEGER";
          break;
        case EDataType.None:        // treat as string
        case EDataType.String:
        case EDataType.CmpString:
          zType = "STRING";
          break;

      }
      if(zType != ""){
        if(VarPBDimCmdList.CmdList.LastIndexOf("DIM " +variable.Name + " AS " + zType) == -1){
          VarPBDimCmdList.WriteLine("DIM " +variable.Name + " AS " + zType);
        }
      }
    }

    
    public void AddIncludeLibrary(string zLibrary)
    {
      string zPath;
      string zLibCmd;
      zPath = Defaults.ApplicationPath;
      // Doubles every backslash. For example, C:\App becomes C:\\App, and the Libs separators are
      // already doubled, giving INCLUDE C:\\App\\Libs\\name AS C followed by the slot.
      zPath = zPath.Replace("\\", "\\\\");
      zLibCmd =  "INCLUDE " + zPath + "\\\\Libs\\\\" + zLibrary + " AS C ";
      
      // The check leaves out the slot number, so the same library is included only once, whatever
      // slot it got.
      if(LibraryCmdList.CmdList.LastIndexOf(zLibCmd) == -1){
         // The line carries the current slot, for example 200, and the next new include gets 201.
         LibraryCmdList.WriteLine(zLibCmd + IncludeSlot);
         m_nIncludeSlot++; // update slot to match cmd text
      }
    }
    public void AddAxisLibrary(string zLibrary)                                                   
    {
      string zPath;
      string zLibCmd;
      zPath = Defaults.ApplicationPath + "\\Axis\\";
      // Unlike AddIncludeLibrary, this line quotes the path and escapes backslashes after the line
      // is built, so backslashes in the library name are doubled too.
      zLibCmd = "INCLUDE \"" + zPath + zLibrary + "\" AS C ";
      zLibCmd = zLibCmd.Replace("\\", "\\\\");
      if (LibraryCmdList.CmdList.LastIndexOf(zLibCmd) == -1)
      {
          LibraryCmdList.WriteLine(zLibCmd + IncludeSlot);
          m_nIncludeSlot++; // update slot to match cmd text
      }
    }
    public void AddAxisLibrary_21(EAxis axis)
    {
        string zPath;
        string zLibCmd;
        zPath = Defaults.ApplicationPath + "\\Axis\\";
        // The file name comes from the controller type of the axis, as LMS_<type>.cmd under the
        // Axis folder.
        zLibCmd = "INCLUDE \"" + zPath + "LMS_" + Defaults.m_AxisControl.GetControllerType(axis) + ".cmd\" AS C ";
        zLibCmd = zLibCmd.Replace("\\", "\\\\");
        if (LibraryCmdList.CmdList.LastIndexOf(zLibCmd) == -1)
        {
            // The line carries the current slot, the axis controller is given that same number,
            // and the counter then advances.
            LibraryCmdList.WriteLine(zLibCmd + m_nIncludeSlot);
            Defaults.m_AxisControl.SetCommandFileIndex_21(axis, m_nIncludeSlot);  // update slot to match cmd text
            m_nIncludeSlot += 1;
        }
        else
        {
            // On a repeat call the axis is given one less than the counter, which is the slot
            // number written on the most recently added include line.
            Defaults.m_AxisControl.SetCommandFileIndex_21(axis, m_nIncludeSlot - 1);
        }
    }
    public CCmdText AxisCommands
    {
        get { return m_AxisCmd; }
    }

    /// <summary>
    /// Returns true when the path was added and false when an identical string is already present;
    /// StringCollection.IndexOf compares exactly.
    /// </summary>
    public bool AddAxisIncludePaths(string zIncludefilePath)
    {
        if (m_AxisIncludes.IndexOf(zIncludefilePath) < 0)
        {
            m_AxisIncludes.Add(zIncludefilePath);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Cuts one DefaultIndent width from the end of CurrentIndent. With "  " as the default, six
    /// spaces become four and two spaces become empty. Indents shorter than the default are left as
    /// they are, and a null indent throws.
    /// </summary>
    public static void ReduceIndent(CCmdArg e)
    {
      if(e.CurrentIndent.Length > e.DefaultIndent.Length){
        e.CurrentIndent = e.CurrentIndent.Substring(0, e.CurrentIndent.Length-e.DefaultIndent.Length);
      }
      else if(e.CurrentIndent.Length > e.DefaultIndent.Length-1) {
        e.CurrentIndent = "";
      }
    }
    /// <summary>
    /// Same reduction, but returns the result instead of storing it. Any indent no longer than the
    /// default gives "", including shorter ones, because zIndent starts empty.
    /// </summary>
    public static  string ReduceIndent(CCmdArg e, string strIndent)
    {
      string zIndent = "";
      if(strIndent.Length > e.DefaultIndent.Length){
        zIndent = strIndent.Substring(0, strIndent.Length-e.DefaultIndent.Length);
      }
      else if(strIndent.Length > e.DefaultIndent.Length-1) {
        zIndent = "";
      }
      return zIndent;
    }

    public EPassType CurrentPassType
    {
      get{return m_nCurrentPassType;}
      set{m_nCurrentPassType = value;}
    }

    public ECMDFileType CommadFileType
    {
      get{return m_cmdFileType;}
      set{m_cmdFileType = value;}
    }
    public int LayersForFlag
    {
      get{return m_nLayersForFlag;}
      set{m_nLayersForFlag = value;}
    }
    public bool LayersFirstPass
    {
      get{return m_bLayersFirstPass;}
      set{m_bLayersFirstPass = value;}
    }
    public double LMSFileVersion
    {
      get{return m_LMSFileVersion;}
      set{m_LMSFileVersion = value;}
    }
    public bool IsSelectonOnly
    {
      get{
        return m_bSelectionOnly;
      }
      set{
        m_bSelectionOnly = value;
      }
    }
    public bool IncludeParameters
    {
      get{
        return m_bIncludeParameters;
      }
      set{
        m_bIncludeParameters = value;
      }
    }
    public bool CreateFunction
    {
      get{
        return m_bCreateFunction;
      }
      set{
        m_bCreateFunction = value;
      }
    }
    /// <summary>
    /// The setter replaces the list object itself, so earlier references to the old list no longer
    /// see changes.
    /// </summary>
    public System.Collections.ArrayList SelectedObjects
    {
      get{return m_SelectedList;}
      set{m_SelectedList = value;}
    }
    public string CurrentLayerName
    {
      get{return m_zCurrentLayerName;}
      set{m_zCurrentLayerName = value;}
    }
    public string CurrentIndent
    {
      get{return m_zIndent;}
      set{m_zIndent = value;}
    }
    
    public string CurrentObjName
    {
      get{return m_zCurrentObjName;}
      set{m_zCurrentObjName= value;}
    }
    public string DefaultIndent
    {
      get{return m_zDefaultIndentSize;}
      set{m_zDefaultIndentSize= value;}
    }
    public string FileName
    {
      get{return m_zFileName;}
      set{m_zFileName = value;}
    }
    public string Directory
    {
      get{return m_zDirectory;}
      set{m_zDirectory = value;}
    }
    public string SubDirectory
    {
      get{return m_zSubDirectory;}
      set{m_zSubDirectory = value;}
    }
    public CCmdText SystemCmdList
    {
      get{return m_SystemCmdList;}
    }

    public CCmdText PreCmdList
    {
      get{return m_PreCmdList;}
    }

    public CCmdText PostCmdList
    {
      get{return m_PostCmdList;}
    }
    public CCmdText CommandList
    {
      get{return m_CmdList;}
    }
    public CCmdText OnCloseCmdList
    {
      get{return m_CmdOnClose;}
    }
    public CCmdText VarDimCmdList
    {
      get{return m_VarDimCmdList;}
    }
    public CCmdText VarPBDimCmdList
    {
      get{return m_VarPBDimCmdList;}
    }

    public bool IsAxisEnable
    {
        get
        {
            return AxisEnable;
        }
        set
        {
            AxisEnable = value;
        }
    }
    public bool NeedZAxisRepositionCmds
    {
        get
        {
            return bNeedZAxisRepositionCmd;
        }
        set
        {
            bNeedZAxisRepositionCmd = value;
        }
    }
    public CCmdText VarSystemDimCmdList
    {
        get{return m_VarSystemDimCmdList;}
    }
    public CCmdText VarInitCmdList
    {
      get{return m_VarInitCmdList;}
    }
    public CCmdText LaseCmdList
    {
      get{return m_LaseList;}
    }

    /// <summary>
    /// Unlike the other section buffers, these two can be replaced through their setters.
    /// </summary>
    public CCmdText PreLaseList
    {
        get{return m_PreLaseList;}
        set{m_PreLaseList = value;}
    }
    public CCmdText PostLaseList
    {
        get  { return m_PostLaseList; }
        set  { m_PostLaseList = value; }
    }

    public CCmdText LogoCmdList
    {
      get{return m_LogoList;}
    }
    public CCmdText HatchStylesCmdList
    {
      get{return m_HatchStylesList;}
    }
    public CCmdText FontStylesCmdList
    {
      get{return m_FontStylesList;}
    }
    public CCmdText BarcodeCmdList
    {
      get{return m_BarcodeIncludeList;}
    }
    public CCmdText LibraryCmdList
    {
      get{return m_LibraryIncludeList;}
    }
    public CCmdText SupportFunctionsCmdList
    {
      get{return m_SupportFunctionsCmdList;}
    }
    public CCmdText EventsCmdList
    {
      get{
        return m_EventCmdList;
      }
    }
    public CCmdText JobLevelPreEventCalls
    {
      get{
        return m_JobPreEventCmdList;
      }
    }
    public CCmdText JobLevelPostEventCalls
    {
      get{
        return m_JobPostEventCmdList;
      }
    }
    public CCmdText LocalVarCmdList
    {
      get{
        return m_LocalVarList;
      }
    }
    public System.Collections.ArrayList ColorList
    {
      get{
        return m_ColorList;
      }
    }
    public System.Collections.ArrayList HatchColorList
    {
      get{
        return m_HatchColorList;
      }
    }
    private CLaser m_PreObject;
    public CLaser PreObject
    {
      get{return m_PreObject;}
      set{m_PreObject= value;}
    }
    private CLaser m_CurrObject;
    public CLaser CurrObject
    {
      get{return m_CurrObject;}
      set{m_CurrObject= value;}
    }
    /// <summary>
    /// Changing this moves the number used by the next new include line in all the include methods.
    /// </summary>
    public int IncludeSlot
    {
      get{return m_nIncludeSlot;}
      set{m_nIncludeSlot= value;}
    }
    // this is the indentation string to use
    private string m_zIndent;
    //variable default data type manager support.

    private CVariableManager m_varManager;
    public CVariableManager VarManager
    {
      get{return m_varManager;}
      set{m_varManager = value;}
    }

    /// <summary>
    /// True when any of the three axis event flags is set.
    /// </summary>
    public Boolean AxisEventsPresents
    {
        get { return (zAxisEventPresent | xyAxisEventPresent | rAxisEventPresent); }
    }
    public Boolean ZAxisEventPresent
    {
        get { return zAxisEventPresent; }
        set { zAxisEventPresent = value; }
    }
    public Boolean XYaxisEventPresent
    {
        get { return xyAxisEventPresent; }
        set { xyAxisEventPresent = value; }
    }
    public Boolean RAxisEventPresent
    {
        get { return rAxisEventPresent; }
        set { rAxisEventPresent = value; }
    }
  
  }
}
