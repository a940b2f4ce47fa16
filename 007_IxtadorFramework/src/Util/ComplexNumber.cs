/*
 * Holds a complex value as double real and imaginary parts; BezierUtil keeps only roots whose
 * ImaginaryNumber is exactly zero.
 */
namespace Ixtador.Framework.Util
{
    public struct ComplexNumber
    {
        double realNumber;
        double imaginaryNumber;


        public double RealNumber
        {
            get { return this.realNumber; }
            set { this.realNumber = value; }
        }


        public double ImaginaryNumber
        {
            get { return this.imaginaryNumber; }
            set { this.imaginaryNumber = value; }
        }
    }
}
