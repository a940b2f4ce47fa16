/*
 * File kind, window origin corner and Y-axis direction choices; each enum's first member is its
 * default value zero.
 */
namespace LORDERIA.Reader.WMF
{
    public enum FileType
    {
        Standard,
        
        Placeable,
        
        Clipboard,
        
        Enhanced,
        
        Unknown
    }
    public enum WindowOrg
    {
        UpeerLeft,
        
        LowerLeft
    }

    public enum YAxis 
    {
        TopToBottom,
        
        BottomToTop
    }
}
