/*
 * Maps an energy-profile edit mode to the matching profile object. Bezier mode gets a curve
 * object, and both bar modes get a bar-graph object. Each overload passes the used gray levels,
 * and optionally a list of points, straight to that object's constructor.
 */
using System.Collections.Generic;

namespace DrataTix.RasterImageEnergyProfileEditor
{
    class EnergyProfileObjectFactory
    {
        /// <summary>
        /// A private constructor means the class is used only through its static methods.
        /// </summary>
        private EnergyProfileObjectFactory() { }
		
        public static IEnergyProfileObject CreateEnergyProfileObject(EnergyProfileEditMode editMode, int[] usedGrayLevels)
        {
            switch (editMode)
            {
                case EnergyProfileEditMode.Bezier:
                    return new BezierCurveEnergyProfileObject(usedGrayLevels);
                case EnergyProfileEditMode.Bar:
                case EnergyProfileEditMode.BarManualEdit:
                    return new BarGraphEnergyProfileObject(usedGrayLevels);
                // Any other mode returns null, so callers must check the result before using it.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same mode mapping as the first overload, but it also hands the given points to the
        /// constructor.
        /// </summary>
        public static IEnergyProfileObject CreateEnergyProfileObject(EnergyProfileEditMode editMode, int[] usedGrayLevels, IList<Lorderia.Framework.Shapes.LorderiaPoint> points)
        {
            switch (editMode)
            {
                case EnergyProfileEditMode.Bezier:
                    return new BezierCurveEnergyProfileObject(usedGrayLevels, points);
                case EnergyProfileEditMode.Bar:
                case EnergyProfileEditMode.BarManualEdit:
                    return new BarGraphEnergyProfileObject(usedGrayLevels, points);
                default:
                    return null;
            }
        }
    }
}
