namespace Ixtador.Framework.Shapes
{
    /// <summary>
    /// Solves small dense linear systems in place for two right-hand sides at once.
    /// </summary>
    sealed class LinearSolver
    {
        /// <summary>
        /// Gaussian elimination, swapping rows only on a zero pivot: each pivot row is scaled so its diagonal is 1,
        /// then subtracted from the rows below; back-substitution follows. Both a and b are
        /// overwritten, and b is returned. Sizes come from the first two rows, so the matrix must
        /// have at least two rows.
        /// </summary>
        private static double[] GaussianElimination(double[][] a, double[] b)
        {
            int rows = a[0].Length;
            int cols = a[1].Length;
            int i, j;
            double inv;
            int k, jj;
            double t;
            int l;

            for (i = 0; i < rows; ++i)
            {
                // A zero pivot is replaced by a lower row with a nonzero entry in this column; if
                // none exists elimination stops early.
                if (a[i][i] == 0)
                {
                    for (k = i + 1; k < rows && a[k][i] == 0; ++k) { }
                    if (k == rows) { break; }
                    double[] rowSwap = a[i]; a[i] = a[k]; a[k] = rowSwap;
                    t = b[i]; b[i] = b[k]; b[k] = t;
                }
                inv = a[i][i];
                for (j = i; j < cols; ++j)
                {
                    if (a[i][j] != 0)
                    {
                        a[i][j] = a[i][j] / inv;
                    }
                }
                b[i] /= inv;
                for (k = i + 1; k < rows; ++k)
                {
                    t = a[k][i] / a[i][i];
                    for (jj = 0; jj < cols; ++jj)
                    {
                        if (a[i][jj] != 0)
                        {
                            a[k][jj] -= a[i][jj] * t;
                        }
                    }
                    b[k] -= b[i] * t;
                }
            }
            l = b.Length;
            b[l - 1] = b[l - 1] / a[l - 1][l - 1];
            for (int u = l - 2; u >= 0; --u)
            {
                double s = b[u];
                for (int v = u + 1; v < l; ++v)
                {
                    s -= a[u][v] * b[v];
                }
                b[u] = s / a[u][u];
            }
            return b;
        }

        /// <summary>
        /// Solves x * a = y for the X and Y coordinates separately. A null input returns one
        /// default point instead of throwing.
        /// </summary>
        public static Shapes.IxtadorPoint[] SolveLinearSystem(double[][] x, Shapes.IxtadorPoint[] yy) // solves a system of linear equations represented as two matrices.
        {
            if (x == null) { return new Shapes.IxtadorPoint[] { new Shapes.IxtadorPoint() }; }
            if (yy == null) { return new Shapes.IxtadorPoint[] { new Shapes.IxtadorPoint() }; }

            double[] bx = new double[yy.Length];
            double[] by = new double[yy.Length];
            for (int i = 0; i < yy.Length; ++i)
            {
                bx[i] = yy[i].X;
                by[i] = yy[i].Y;
            }
            // Elimination destroys its matrix, so the Y system needs this copy taken before the X
            // system is solved.
            double[][] t = new double[x[0].Length][];
            for (int i = 0; i < x[0].Length; ++i)
            {
                t[i] = new double[x[1].Length];
            }
            for (int n = 0; n < x[0].Length; ++n)
            {
                for (int po = 0; po < t[1].Length; ++po)
                {
                    t[n][po] = x[n][po];
                }
            }

            double[] ax = GaussianElimination(x, bx);
            double[] ay = GaussianElimination(t, by);

            Shapes.IxtadorPoint[] result = new Shapes.IxtadorPoint[ax.Length];
            for (int i = 0; i < ax.Length; ++i)
            {
                result[i] = new Shapes.IxtadorPoint();
                result[i].X = (float)ax[i];
                result[i].Y = (float)ay[i];
            }
            return result;
        }
    }
}
