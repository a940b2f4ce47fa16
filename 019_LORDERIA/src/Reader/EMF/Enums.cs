namespace LORDERIA.Reader.EMF
{
    /// <summary>
    /// The same members as the WMF reader's FileType, but a separate type in its own namespace.
    /// </summary>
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
        /// <summary>
        /// Which corner the window origin sits at, which sets the direction of the y axis.
        /// </summary>
        UpeerLeft,
        
        LowerLeft
    }

    public enum YAxis 
    {
        TopToBottom,
        
        BottomToTop
    }
}
