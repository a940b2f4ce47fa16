/*
 * Holds four public float fields, X, Y, Z and A. Its constructors take a System.Drawing.PointF (Z
 * and A set to 0), four floats or four doubles, and its ToString lists all four.
 */
namespace LORDERIA.ObjectLibrary
{
    public class LorderiaPoint4D
    {
        public float X;
        public float Y;
        public float Z;
        public float A;

        #region public LorderiaPoint4D()
        public LorderiaPoint4D() : base()
        {
            X = 0;
            Y = 0;
            Z = 0;
            A = 0;
        }
        #endregion //public LorderiaPoint4D()
        #region public LorderiaPoint4D(PointF point)
        public LorderiaPoint4D(System.Drawing.PointF point):base()
        {
            X = point.X;
            Y = point.Y;
            Z = 0;
            A = 0;
        }
        #endregion // public LorderiaPoint4D(PointF point)
        #region public LorderiaPoint4D(float x, float y, float z, float a)
        public LorderiaPoint4D(float x, float y, float z, float a):base()
        {
            X = x;
            Y = y;
            Z = z;
            A = a;
        }
        #endregion //public LorderiaPoint4D(float x, float y, float z, float a)
        #region public LorderiaPoint4D(double x, double y, double z, double a)
        /// <summary>
        /// Each double is cast to float, which rounds to the nearest float: 0.1 is stored as about
        /// 0.10000000149, and values beyond float's range become infinity.
        /// </summary>
        public LorderiaPoint4D(double x, double y, double z, double a):base()
        {
            X = (float)x;
            Y = (float)y;
            Z = (float)z;
            A = (float)a;    
        }
        #endregion //public LorderiaPoint4D(double x, double y, double z, double a)
        #region public override string ToString()
        /// <summary>
        /// Produces text such as "X=1.5;Y=2;Z=0;A=0", with no trailing separator; each value uses
        /// the current culture's format, so the decimal mark can vary.
        /// </summary>
        public override string ToString()
        {
            string text = "X=" + X.ToString() + ";";
            text = text+"Y=" + Y.ToString() + ";";
            text = text+"Z=" + Z.ToString() + ";";
            text = text + "A=" + A.ToString();
            return text; 
        }
        #endregion //public override string ToString()
    }
}
