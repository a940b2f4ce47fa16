/*
 * Pairs a font number with a slant angle, both set only by the constructor.
 */
using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.TORRIDOR
{
    public class SlantAngleNode
    {
        public int FontNo;
        public double sAngle;

        public SlantAngleNode(int fontNo, double angle)
        {
            FontNo = fontNo;
            sAngle = angle;
        }
    }
}
