namespace LORDERIA.Hatching
{
    /// <summary>
    /// Class that defines the logo hatch pattern.
    /// </summary>
    public class HatchPatternLogo : HatchPattern
    {        
        /// <summary>
        /// Constructor for the HatchPatternLogo
        /// </summary>
        public HatchPatternLogo()
            : base()
        {
        }
    }
}
