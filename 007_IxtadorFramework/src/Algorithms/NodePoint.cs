/*
 * Holds a mutable pair of double coordinates, read and written through X and Y. Node uses it for
 * its own position and for edge centers, and Clone gives a separate copy.
 */
namespace Ixtador.Framework.Algorithms
{
    public sealed partial class NodePoint
    {
        private double x;
        private double y;

        public NodePoint(double xCoordinate, double yCoordinate)
        {
            this.x = xCoordinate;
            this.y = yCoordinate;
        }

        public double X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        public double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }

        /// <summary>
        /// Copies both coordinates into a new instance, so later changes to X or Y on either point
        /// do not affect the other.
        /// </summary>
        public NodePoint Clone()
        {
            NodePoint point = new NodePoint();
            point.x = this.x;
            point.y = this.y;
            return point;
        }
    }
}
