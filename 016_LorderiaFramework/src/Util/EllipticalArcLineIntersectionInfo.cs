/*
 * Holds two doubles, T and Theta, for one elliptical-arc and line intersection, as plain
 * read-write properties without checks.
 */
namespace Lorderia.Framework.Util
{
    public struct EllipticalArcLineIntersectionInfo
    {
        private double t;

        private double theta;

        public double T
        {
            get
            {
                return t;
            }
            set
            {
                t = value;
            }
        }

        public double Theta
        {
            get
            {
                return theta;
            }
            set
            {
                theta = value;
            }
        }
    }
}
