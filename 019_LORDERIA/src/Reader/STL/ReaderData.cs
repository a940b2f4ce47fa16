/*
 * Triangle of three float points; declared field order fixes each struct's sequential layout.
 */
using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.STL
{
    struct PointF
    {
        public float Y;

        public float X;

        public float Z;
    }
    struct Traingle
    {
        public PointF V3;

        public PointF V2;

        public PointF V1;
    }
}
