// Stand-in for the GLU calls that OpenTK no longer carries (Glu): the projection and viewing matrices are
// built here and multiplied onto the current GL matrix; UnProject maps a window point back to object space.
using System;
using OpenTK.Graphics.OpenGL;

namespace OpenTK.Graphics
{
    public static class Glu
    {
        /// <summary>fovy in degrees, as GLU takes it.</summary>
        public static void Perspective(double fovy, double aspect, double zNear, double zFar)
        {
            double f = 1.0 / Math.Tan(fovy * Math.PI / 360.0);
            Matrix4d m = new Matrix4d(
                f / aspect, 0, 0, 0,
                0, f, 0, 0,
                0, 0, (zFar + zNear) / (zNear - zFar), -1,
                0, 0, 2 * zFar * zNear / (zNear - zFar), 0);
            GL.MultMatrix(ref m);
        }

        public static void LookAt(double eyeX, double eyeY, double eyeZ, double centerX, double centerY, double centerZ,
                                  double upX, double upY, double upZ)
        {
            Matrix4d m = Matrix4d.LookAt(eyeX, eyeY, eyeZ, centerX, centerY, centerZ, upX, upY, upZ);
            GL.MultMatrix(ref m);
        }

        public static void Ortho2D(double left, double right, double bottom, double top)
        {
            GL.Ortho(left, right, bottom, top, -1, 1);
        }

        /// <summary>
        /// model and proj are GL's column-major arrays, view the viewport; returns 0 when the matrices have no
        /// inverse, 1 otherwise.
        /// </summary>
        public static int UnProject(double winX, double winY, double winZ, double[] model, double[] proj, int[] view,
                                    double[] objX, double[] objY, double[] objZ)
        {
            Matrix4d m = ToMatrix(model) * ToMatrix(proj);
            if (m.Determinant == 0) return 0;
            m.Invert();
            Vector4d ndc = new Vector4d((winX - view[0]) / view[2] * 2 - 1, (winY - view[1]) / view[3] * 2 - 1, winZ * 2 - 1, 1);
            Vector4d obj = Vector4d.Transform(ndc, m);
            if (obj.W == 0) return 0;
            objX[0] = obj.X / obj.W;
            objY[0] = obj.Y / obj.W;
            objZ[0] = obj.Z / obj.W;
            return 1;
        }

        // GL's column-major array read row by row is OpenTK's row-vector matrix.
        private static Matrix4d ToMatrix(double[] a)
        {
            return new Matrix4d(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7],
                                a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15]);
        }
    }
}
