using LORDERIA.ObjectLibrary;

namespace LORDERIA.Hatching
{
    /// <summary>
    /// defines the base parameters for hatch patterns. This class is not intended to be instantiated directly, but to be derived if required
    /// </summary>
    public class HatchPattern
    {
        /// <summary>
        /// defines the allowed hatching region.
        /// </summary>
        protected EN_HatchingRegion hatchReg;
        /// <summary>
        /// defines the type of hatch pattern.
        /// </summary>
        protected EN_HatchPattern hatchPat;
        /// <summary>
        /// defines the safety margin to be observed when creating or editing hatch patterns to avoid transverse of borders
        /// </summary>
        protected double sfMargin;
        /// <summary>
        /// internal string for naming the specific instance of the hatch pattern class.
        /// </summary>
        protected string uniqueName;

        /// <summary>
        /// internal variable to tell to define insdestace of boards or outside of borders
        /// </summary>
        protected EN_BorderGapDirection gapDir;

        #region Definitions of properties
        /// <summary>
        /// deines the hatching region, i.e. where to apply the hatching
        /// </summary>
        public EN_HatchingRegion HatchingRegion
        {
            get { return hatchReg; }
            set { hatchReg = value; }
        }

        /// <summary>
        /// definex the hatching pattern parameters, i.e. the type of hatch pattern to be applied
        /// </summary>
        public EN_HatchPattern HatchingPattern
        {
            get { return hatchPat; }
            set { hatchPat = value; }
        }

        /// <summary>
        /// defines the safety margin for routines to check the validity of the pattern in the given shape
        /// </summary>
        public double SafetyMargin
        {
            // The margin is stored exactly as given, so neither a negative nor a zero value is
            // rejected here.
            get { return sfMargin; }
            set { sfMargin = value; }
        }

        /// <summary>
        /// defines a specific name for the instance of the hatch pattern class.
        /// This can be applied for user manipulation
        /// </summary>
        public string Name
        {
            // The name is not checked for uniqueness or null, so two instances may carry the same
            // name.
            get { return uniqueName; }
            set { uniqueName = value; }
        }

        /// <summary>
        /// Exposes the gap direction field, which the class itself never reads; any meaning it has
        /// comes from the code that consumes hatch patterns.
        /// </summary>
        public EN_BorderGapDirection BorderGapDirection
        {
            get { return gapDir; }
            set { gapDir = value; }
        }
        #endregion
    }

}
