/*
 * Holds a cubic Bezier's points together with the quadratic points that approximate it, as a
 * mutable value pair.
 */
namespace Ixtador.Framework.Util
{
    public struct BezierApproximationDetail
    {
        private QuadraticApproximationPoints approximatedPoints;
        private CubicBezierPoints bezierPoints;
        /// <summary>
        /// The Bezier points come first, the reverse of the field order. Since this is a struct, a
        /// copy read from a property or list does not pass setter changes back to the stored
        /// instance.
        /// </summary>
        public BezierApproximationDetail(CubicBezierPoints bezierPoints, QuadraticApproximationPoints approximatedPoints)
        {
            this.approximatedPoints = approximatedPoints;
            this.bezierPoints = bezierPoints;
        }

        public QuadraticApproximationPoints ApproximatedPoints
        {
            get
            {
                return this.approximatedPoints;
            }
            set
            {
                this.approximatedPoints = value;
            }
        }

        public CubicBezierPoints BezierPoints
        {
            get
            {
                return this.bezierPoints;
            }
            set
            {
                this.bezierPoints = value;
            }
        }
    }
}
