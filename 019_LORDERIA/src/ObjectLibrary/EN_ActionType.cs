namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Enumeration for Actions Types
    /// </summary>
    public enum EN_ActionType
    {
        /// <summary>
        /// Add entity to output window
        /// </summary>
        ADD,
        /// <summary>
        /// Add new entity to output window
        /// </summary>
        ADDNEW,
        /// <summary>
        /// Delete entity from output winow
        /// </summary>
        DELETE,
        /// <summary>
        /// Change entity information in output window
        /// </summary>
        CHANGE,
        /// <summary>
        /// Select entity in output window
        /// </summary>
        SELECT,
        /// <summary>
        /// Deselect entity in output window
        /// </summary>
        DESELECT,
        /// <summary>
        /// Make entity visible in output window
        /// </summary>
        VISIBLE,
        /// <summary>
        /// Hide entity in output window
        /// </summary>
        HIDE,
        /// <summary>
        /// These values follow HIDE in declaration order, so each takes the next implicit integer;
        /// inserting a member above the end shifts every later value.
        /// </summary>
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
        /// <summary>
        /// Members are compared by name in code, but any stored or cross-assembly integer value
        /// depends on this order staying fixed.
        /// </summary>
        ARRAYSETTINGS,
        GMOVEFINISHED,
        ARRAYSTARTED,
        ARRAYEND
    }
}
