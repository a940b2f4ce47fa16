/*
 * Holds a unit conversion constant: one inch equals 25.4 millimetres.
 */
namespace Lorderia.Framework.Shapes
{
    public class HM_DataConvertFactor//단위변환
    {
        public const double m_dFactor_inch_to_mm = 25.4;
    }
}
