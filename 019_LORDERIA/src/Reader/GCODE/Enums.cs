/*
 * Motion command kinds and active axis selectors, each numbered implicitly from zero.
 */
namespace LORDERIA.Reader.GCODE
{
    public enum GCommand
    {
        cmdRapidPos,
        cmdLinearIntpol,
        cmdCircularIntPol
    }
    public enum eActiveAxis
    {
        ActiveAxis_X,
        ActiveAxis_Y,
        ActiveAxis_Z   
    }
}
