/*
 * A serializable value type with four double components: x, y, z and a. Each constructor sets the
 * components it is given and sets the rest to zero.
 */
using System;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// POINT_VAL_T : 3d
    /// </summary>
    [Serializable()]
    public struct PointVal_t
    {
        /// <summary>
        /// x
        /// </summary>
        public double x;



        /// <summary>
        /// y
        /// </summary>
        public double y;


        /// <summary>
        /// z
        /// </summary>
        public double z;

        /// <summary>
        /// a
        /// </summary>
        public double a;

        /// <summary>
        /// Because this is a struct, default(PointVal_t) also has all four components at zero.
        /// </summary>
        public PointVal_t(double _x, double _y)
        {
            x = _x;
            y = _y;
            z = 0.0;
            a = 0.0;
        }

        public PointVal_t(double _x, double _y, double _z)
        {
            x = _x;
            y = _y;
            z = _z;
            a = 0.0;
        }

        /// <summary>
        /// Float arguments are widened to double, which keeps the float's binary value: 0.1f is
        /// stored as about 0.100000001490116, not 0.1.
        /// </summary>
        public PointVal_t(float _x, float _y)
        {
            x = _x;
            y = _y;
            z = 0.0;
            a = 0.0;
        }

        public PointVal_t(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
            a = 0.0;
        }

        public PointVal_t(float _x, float _y, float _z, float _a)
        {
            x = _x;
            y = _y;
            z = _z;
            a = _a;
        }
    }
}
