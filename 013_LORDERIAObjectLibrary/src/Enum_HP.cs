namespace LORDERIA.ObjectLibrary
{
	public enum EN_ActionType
	{
		ADD,
        ADDNEW,
		DELETE,
		CHANGE,
		SELECT,
		DESELECT,
		VISIBLE,
		HIDE,
		HATCH,
		HATCHEX,
        INSERTDONE,
        SIZINGSTARTED,
        SIZINGFINISHED,
        DELETEFINISHED,
        GSELECT,
        GUIDLINECHANGED,
        ALIGNESTARTED,
        ALIGNEFINISHED,
        TRIMOPTION,
        SETEQUIPOLYPORPS,
        ARRAYSETTINGS,
        GMOVEFINISHED,
        ARRAYSTARTED,
        ARRAYEND
    }

    /// <summary>
    /// Numbering starts at 16, so the following members are 17 to 20.
    /// </summary>
    public enum EN_DebugType
    {
        DEBUG_STEP = 16,
        DEBUG_VALUE,
        DEBUG_VALUE_2VAL,
        DEBUG_VALUE_3VAL,
        DEBUG_VALUE_4VAL
    }

    /// <summary>
    /// Values of HM_GlobalData.workmode: 1 marks with the laser (UDMGenBin_DefaultParameter enables it),
    /// the red-pointer modes take the guide scale and offset.
    /// </summary>
    public enum WORKMODE
    {
        EDIT = 1
    }

    public enum EN_Events
    {
        UPDATEPROGESS
    }

}
