/*
 * Holds a single public HalfEdge reference, left null by the constructor.
 */
namespace LORDERIA.ObjectLibrary.DataStructures
{
    public class HEFace
    {
        public HalfEdge edge;

        public HEFace()
        {
        }
    }
}
