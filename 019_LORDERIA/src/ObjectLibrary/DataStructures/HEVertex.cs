/*
 * Holds a half-edge vertex: its x and y coordinates and one linked HalfEdge, with prop giving the
 * point as an "x,y" string.
 */
using LORDERIA.ObjectLibrary;


namespace LORDERIA.ObjectLibrary.DataStructures
{
    public class HEVertex
    {
        public double x, y;
        public HalfEdge edge;
        public HEVertex()
        {

        }
        public string prop
        {
            get
            {

                string str = this.x.ToString() + "," + this.y.ToString();
                return str;
            }
        }
    }
 
 
    

}
