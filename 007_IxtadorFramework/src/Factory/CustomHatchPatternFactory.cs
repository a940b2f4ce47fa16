using Ixtador.Framework.Collections;
using Ixtador.Framework.Hatch;
using System.Linq;

namespace Ixtador.Framework.Factory
{
    /// <summary>
    /// Creates hatching pattern object from hatching style. 
    /// </summary>
    public class CustomHatchPatternFactory
    {

        /// <summary>
        /// Creates hatching pattern of given type.
        /// </summary>
        /// <param name="hatchingStyle">Hatching style enumeration value</param>
        /// <returns>A reference of HatchPattern concrete object</returns>
        public virtual HatchPattern Create(
            HatchingStyle hatchingStyle)
        {
            // Each call makes a new pattern object, so callers do not share instances.
            HatchPattern hatchPattern = null;
            // A style without a case here, including any added later, returns null.
            switch (hatchingStyle)
            {
                case HatchingStyle.Line:
                    hatchPattern = new HatchPatternLine();
                    break;
                case HatchingStyle.OffsetFill:
                    hatchPattern = new HatchPatternOffset();
                    break;
                case HatchingStyle.OffsetInOut:
                    hatchPattern = new HatchPatternOffsetInOut();
                    break;
                case HatchingStyle.Helix:
                    hatchPattern = new HatchPatternHelix();
                    break;
            }
            return hatchPattern;
        }
    }
}
