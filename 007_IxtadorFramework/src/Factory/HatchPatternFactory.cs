/*
 * Forwards every Create call to one static CustomHatchPatternFactory.
 * ChangeCustomHatchPatternFactoryInstance can replace it, and calls made after the swap use the
 * new instance.
 */
using Ixtador.Framework.Hatch;

namespace Ixtador.Framework.Factory
{
    public sealed class HatchPatternFactory
    {
        private static CustomHatchPatternFactory customHatchPatternFactoryInstance = new CustomHatchPatternFactory();

        public static HatchPattern Create(HatchingStyle hatchingStyle)
        {
            return customHatchPatternFactoryInstance.Create(hatchingStyle);
        }

        public static void ChangeCustomHatchPatternFactoryInstance(CustomHatchPatternFactory customHatchPatternFactory)
        {
            customHatchPatternFactoryInstance = customHatchPatternFactory;
        }
    }
}
