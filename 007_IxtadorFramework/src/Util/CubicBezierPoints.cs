/*
 * Holds the coordinates of four three-dimensional points, P0 to P3, in one immutable value. The
 * constructor is the only place the twelve coordinates are set, and read-only properties expose
 * them one by one. No arithmetic is done here: callers read the points back in whatever order they
 * need.
 */
namespace Ixtador.Framework.Util
{
    using System.Drawing.Drawing2D;

    public struct CubicBezierPoints
    {
        /// <summary>
        /// Arguments arrive grouped by point (x, y and z of P0, then of P1, and so on), while the
        /// body assigns the x and y pairs first and the z values last. The order does not matter
        /// because each field is set independently, but C# requires all twelve fields to be
        /// assigned before the constructor returns.
        /// </summary>
        public CubicBezierPoints(float xP0, float yP0, float zP0, float xP1, float yP1, float zP1, float xP2, float yP2, float zP2, float xP3, float yP3, float zP3)
        {
            this.xP0 = xP0;
            this.yP0 = yP0;
            this.xP1 = xP1;
            this.yP1 = yP1;
            this.xP2 = xP2;
            this.yP2 = yP2;
            this.xP3 = xP3;
            this.yP3 = yP3;
            this.zP0 = zP0;
            this.zP1 = zP1;
            this.zP2 = zP2;
            this.zP3 = zP3;
        }

        /// <summary>
        /// Every property has only a getter, so a value built by the constructor cannot change
        /// afterwards.
        /// </summary>
        public float XP0
        {
            get
            {
                return this.xP0;
            }
        }

        public float YP0
        {
            get
            {
                return this.yP0;
            }
        }

        public float XP1
        {
            get
            {
                return this.xP1;
            }
        }

        public float YP1
        {
            get
            {
                return this.yP1;
            }
        }

        public float XP2
        {
            get
            {
                return this.xP2;
            }
        }

        public float YP2
        {
            get
            {
                return this.yP2;
            }
        }

        public float XP3
        {
            get
            {
                return this.xP3;
            }
        }

        public float YP3
        {
            get
            {
                return this.yP3;
            }
        }

        public float ZP0
        {
            get
            {
                return this.zP0;
            }
        }

        public float ZP1
        {
            get
            {
                return this.zP1;
            }
        }

        public float ZP2
        {
            get
            {
                return this.zP2;
            }
        }

        public float ZP3
        {
            get
            {
                return this.zP3;
            }
        }

#pragma warning disable 169, 414
        /// <summary>
        /// These fields are written only by the constructor, so default(CubicBezierPoints) or new
        /// CubicBezierPoints() leaves all twelve at zero.
        /// </summary>
        private float xP0;

        private float yP0;

        private float xP1;

        private float yP1;

        private float xP2;

        private float yP2;

        private float xP3;

        private float yP3;

        private float zP0;

        private float zP1;

        private float zP2;

        private float zP3;
#pragma warning restore 414, 169
    }
}
