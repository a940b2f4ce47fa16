/*
 * Holds a 2D affine matrix (a, b, c, d with offsets Tx, Ty), starting as the identity, and applies
 * it to a point in place.
 */
using LORDERIA;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.AI
{
    public class TextTransform
    {
        public double a;
        public double b;
        public double c;
        public double d;
        public double Tx;
        public double Ty;

        public TextTransform()
        {
            a = 1;
            b = 0;
            c = 0;
            d = 1;
            Tx = 0;
            Ty = 0;
        }

        /// <summary>
        /// Both results use the old x and y, so they go into temporaries first; for example a=0,
        /// b=1, c=-1, d=0 maps (1,0) to (0,1).
        /// </summary>
        public static void ApplyTransform(TextTransform tm, ref double x, ref double y)
        {
            // Calculate x position
            double xx = tm.a * x + tm.c * y + tm.Tx;
            
            // Calculate y position
            double yy = tm.b * x + tm.d * y + tm.Ty;
            
            x = xx;
            y = yy;
        }
    }
}
