/*
 * Two enums track reader state: whether a compound path is open or finished, and how text is
 * painted, masked or left unhandled.
 */
namespace LORDERIA.Reader.AI
{
    public enum PathState 
    {
        EN_COMPOUND_PATH_START,
        
        EN_COMPOUND_PATH_FINISHED
    };
    public enum TextState 
    {
        Filled,
        
        Stroked,
        
        FilledAndStroked,
        
        Invisible,
        
        MaskedAndFilled,
        
        MaskedAndStroked,
        
        MaskedFilledAndStroked,
        
        MaskedOnly,
        
        UnhandledByLORDERIA
    };
}
