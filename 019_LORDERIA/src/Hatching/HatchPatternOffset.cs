using LORDERIA.ObjectLibrary;

namespace LORDERIA.Hatching
{
    /// <summary>
    /// Class that defines the offset hatch pattern.
    /// </summary>
    public class HatchPatternOffset : HatchPattern
    {
        double offsetDistance;

         /// <summary>
        /// Public property to access the offset distance.
        /// </summary>
        public double OffsetDistance 
        {
            get { return offsetDistance; }
            set { offsetDistance = value; }
        }
        /// <summary>
        /// Constructor for the offset hatch pattern.
        /// </summary>
        public HatchPatternOffset() 
            : base()
        {
            // The distance starts at zero, so a caller must set OffsetDistance before the pattern
            // produces any offset.
            offsetDistance = 0; 
            // The base constructor runs first, so this kind tag overrides whatever HatchingPattern
            // it assigned.
            HatchingPattern = EN_HatchPattern.OFFSET;
        }
    }
}
