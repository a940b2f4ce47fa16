/*
 * Plain holder of ten public float fields, X, Y, Z, A, B and the same names suffixed with 1, with
 * no behavior.
 */
namespace LORDERIA.ObjectLibrary
{
    public class LorderiaPoint10D
    {
        public float X;
        public float Y;
        public float Z;
        public float A;
        public float B;
        public float X1;
        public float Y1;
        public float Z1;
        public float A1;
        public float B1;



        /// <summary>
        /// The explicit zeroing matches float's default of 0.
        /// </summary>
        public LorderiaPoint10D()
        {
            X = 0;
            Y = 0;
            Z = 0;
            A = 0;
            B = 0;
            
            X1 = 0;
            Y1 = 0;
            Z1 = 0;
            A1 = 0;
            B1 = 0;

        }
    }
}
