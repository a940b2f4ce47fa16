/*
 * Stores a start point, an end point, a baseline y and a new-line flag as a mutable value, and
 * adds text formatting and equality. The == and != operators both route through Equals, which
 * compares StartX alone.
 */
namespace Lorderia.Framework.Util
{
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;
    using System;

    public struct CursorPosition
    {
        /// <summary>
        /// Each setter writes its field directly with no checks, and because this is a struct,
        /// setting a property on a copy, such as a list element or a property's return value,
        /// leaves the original unchanged.
        /// </summary>
        public float StartX
        {
            get
            {
                return this.startX;
            }

            set
            {
                this.startX = value;
            }
        }

        public float StartY
        {
            get
            {
                return this.startY;
            }

            set
            {
                this.startY = value;
            }
        }

        public float EndX
        {
            get
            {
                return this.endX;
            }

            set
            {
                this.endX = value;
            }
        }

        public float EndY
        {
            get
            {
                return this.endY;
            }

            set
            {
                this.endY = value;
            }
        }

        public float BaselineY
        {
            get
            {
                return this.baselineY;
            }

            set
            {
                this.baselineY = value;
            }
        }

        public bool StartOfNewLine
        {
            get
            {
                return this.startOfNewLine;
            }

            set
            {
                this.startOfNewLine = value;
            }
        }

        /// <summary>
        /// The values are joined with no separator in the current culture, so StartX 1.5, StartY 2,
        /// EndX 3, EndY 4 and a false flag give "1.5234False" in English and "1,5234False" in
        /// German; BaselineY is not included.
        /// </summary>
        public override string ToString()
        {
            string result = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}{1}{2}{3}{4}", new object[] { this.StartX, this.StartY, this.EndX, this.EndY, this.StartOfNewLine });
            return result;
        }

        /// <summary>
        /// Unboxing throws a NullReferenceException for null and an InvalidCastException for any
        /// other type, and the result depends only on StartX, so positions whose other values
        /// differ still compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            CursorPosition cursorPosition = (CursorPosition)obj;
            return cursorPosition.StartX == this.StartX;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The second operand is copied and boxed into Equals, so == follows the same StartX-only
        /// rule, and != returns its negation.
        /// </summary>
        public static bool operator == (CursorPosition cursorPosition1, CursorPosition cursorPosition2)
        {
            CursorPosition cursorPosition = cursorPosition2;
            return cursorPosition1.Equals(cursorPosition);
        }

        public static bool operator != (CursorPosition cursorPosition1, CursorPosition cursorPosition2)
        {
            CursorPosition cursorPosition = cursorPosition2;
            return !cursorPosition1.Equals(cursorPosition);
        }

#pragma warning disable 169, 414
        private float startX;

        private float startY;

        private float endX;

        private float endY;

        private float baselineY;

        /// <summary>
        /// When the struct is marshalled to native code, this flag is passed as a four-byte Win32
        /// BOOL rather than a single byte.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        private bool startOfNewLine;
#pragma warning restore 414, 169
    }
}
