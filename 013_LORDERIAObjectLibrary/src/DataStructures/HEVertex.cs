/*
 * A vertex with x and y coordinates and one linked HalfEdge. prop formats the coordinates as "x,y"
 * using the current culture's number format.
 */
namespace LORDERIA.ObjectLibrary.DataStructures
{
    public class HEVertex
    {
        public HalfEdge edge;

        public string prop
        {
            get
            {
                return x.ToString() + "," + y.ToString();
            }
        }

        public double x, y;
    }
}
