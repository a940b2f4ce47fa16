/*
 * Holds one point as four float values plus a boolean colour flag.
 */
namespace JalraNex
{
    public struct DrawPoint
    {
        public float x;
        public float y;
        public float z;
        public float a;
        public bool color;
    }
}
