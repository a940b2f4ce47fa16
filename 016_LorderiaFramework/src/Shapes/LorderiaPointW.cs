/*
 * Extends LorderiaPoint with a fourth float component W, kept in a private field behind a plain
 * property. Every constructor sets W to 1 except the four-argument one, which takes it as given.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorderia.Framework.Shapes
{
    [Serializable()]
    [StructLayout(LayoutKind.Sequential)]
    public class LorderiaPointW : LorderiaPoint
    {
        // W component of the vector
        private float w;

        #region Constructors

        public LorderiaPointW()
            : base()
        {
            W = 1;
        }

        /// <summary>
        /// The weight of the source point is not copied; W is reset to 1 even when pt is a
        /// LorderiaPointW.
        /// </summary>
        public LorderiaPointW(LorderiaPoint pt)
            : base()
        {
            X = pt.X;
            Y = pt.Y;
            Z = pt.Z;
            W = 1;
        }

        public LorderiaPointW(float x, float y)
            : base()
        {
            X = x;
            Y = y;
            W = 1;
        }

        public LorderiaPointW(float x, float y, float z)
            : base()
        {
            X = x;
            Y = y;
            Z = z;
            W = 1;
        }

        public LorderiaPointW(float x, float y, float z, float w)
            : base()
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        #endregion

        /// <summary>
        /// Returns a LorderiaPointW typed as the base class, so W is kept when callers clone
        /// through a LorderiaPoint reference. CloneW yields the same copy with the derived type.
        /// </summary>
        public override LorderiaPoint Clone()
        {
            return new LorderiaPointW(X, Y, Z, W);
        }

        public LorderiaPointW CloneW()
        {
            return new LorderiaPointW(X, Y, Z, W);
        }

        #region Public Members

        public float W
        {
            get { return w; }
            set { w = value; }
        }

        #endregion
    }
}
