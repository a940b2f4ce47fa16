// 曲线拟合算法

namespace OblaTia.form
{
    /// <summary>
    /// Fits sampled points by least squares in two ways. GetFactorA and GetFactorB give the slope
    /// and intercept of a straight line from running sums of x, y, x² and xy.
    /// CalculateCurveParameter builds a polynomial of up to M coefficients: it generates
    /// polynomials orthogonal over the sample x values with a three-term recurrence and adds each
    /// one's weighted coefficients together. GetFactorB takes the slope as input, so GetFactorA
    /// must run first.
    /// </summary>
    class CurveFitting
    {
        /// <summary>
		///最小二乘法曲线拟合,计算系数
		/// </summary>
		/// <param name="n">样本长度</param>
		/// <param name="x">X坐标</param>
		/// <param name="y">Y坐标</param>
		public static float GetFactorA(int n, float[] x, float[] y)
        {
            float a = spfh(n, x);
            float b = shpf(n, x);
            float c = dcj(n, x, y);
            float d = djc(n, x, y);
            // Slope = (Σxy − ΣxΣy/n) / (Σx² − (Σx)²/n). For example, x={1,2,3} and y={2,4,6} give
            // (28−24)/(14−12) = 2. If every x is equal, the float denominator is zero and the
            // result is infinity or NaN rather than an exception.
            float A = (c - d) / (a - b);
            return A;
        }

        public static float GetFactorB(int n, float[] x, float[] y,float a)
        {
            float b = he(n, y);
            float c = he(n, x);
            // Intercept solved from Σy = A·Σx + n·B. For the example above, (12 − 2·6)/3 = 0.
            float B = (b - a * c) / n;
            return B;
        }

        private static float average(int n, float[] x)
        {
            int i;
            float a = 0;
            for (i = 0; i < n; i++)
            {
                a += x[i];
            }
            a = a / n;
            return a;
        }
        private static float spfh(int n, float[] x)
        {
            int i;
            float spfh = 0f;
            for (i = 0; i < n; i++)
            {
                spfh += x[i] * x[i];
            }
            return spfh;
        }
        private static float shpf(int n, float[] x)
        {

            int i;
            float m = 0f;
            for (i = 0; i < n; i++)
            {
                m = m + x[i];
            }
            float shpf = m * m / n;
            return shpf;
        }
        private static float dcj(int n, float[] x, float[] y)
        {
            int i;
            float dcj = 0f;
            for (i = 0; i < n; i++)
            {
                dcj += x[i] * y[i];
            }
            return dcj;
        }
        private static float djc(int n, float[] x, float[] y)
        {
            int i;
            float djc = 0f;
            float m = 0f;
            for (i = 0; i < n; i++)
            {
                djc += x[i];
                m += y[i];
            }
            djc = djc * m / n;
            return djc;
        }
        private static float he(int n, float[] y)
        {
            int i;
            float he = 0f;
            for (i = 0; i < n; i++)
            {
                he += y[i];
            }
            return he;
        }
        public static bool CalculateCurveParameter(float[] Xval, float[] Yval, long M,long nCount, double[] parameterArray)
        {
            long i, j, k;
            double term = 0.0, rms, oldms, xbar, dx, sumsq, y;
            double x;
            double[] d = new double[nCount];
            double[] p = new double[nCount];
            double[] q = new double[nCount];
            // The fit cannot use more coefficients than points. parameterArray must hold at least
            // M entries, and d[0] needs nCount ≥ 1.
            if (M > nCount)
                M = nCount;
            for (i = 0; i < M; i++)
                parameterArray[i] = 0.0;
            xbar = 0.0;
            d[0] = 1.0;
            oldms = nCount;
            rms = 0.0;
            y = 0.0;
            // Because xbar is zero, rms becomes the mean of x and y the mean of Yval. The constant
            // polynomial therefore contributes mean(y) to coefficient 0.
            for (i = 0; i < nCount; i++)
            {
                rms = rms + Xval[i] - xbar;
                y = y + Yval[i];
            }
            y = y / oldms;
            rms = rms / oldms;
            parameterArray[0] = y * d[0];
            if (M > 1)
            {
                // The first orthogonal polynomial is x − mean(x). y becomes its projection
                // Σy·p/Σp², rms the next centring value Σx·p²/Σp², and term the ratio of this sum
                // of squares to the previous one.
                p[1] = 1.0;
                p[0] = -rms;
                sumsq = 0.0;
                y = 0.0;
                x = 0.0;
                for (i = 0; i < nCount; i++)
                {
                    dx = Xval[i] - xbar - rms;
                    sumsq = sumsq + dx * dx;
                    y = Yval[i] * dx + y;
                    x = (Xval[i] - xbar) * dx * dx + x;
                }
                y = y / sumsq;
                rms = x / sumsq;
                term = sumsq / oldms;
                oldms = sumsq;
                parameterArray[1] = y * p[1];
                parameterArray[0] = y * p[0] + parameterArray[0];
            }
            for (j = 2; j < M; j++)
            {
                q[j] = p[j - 1];
                // Builds q(x) = (x − rms)·p(x) − term·d(x), where p is the latest polynomial and d
                // the one before it. Coefficients are stored lowest power first.
                q[j - 1] = -rms * p[j - 1] + p[j - 2];

                if (j >= 3)
                {
                    for (k = j - 2; k >= 1; k--)
                        q[k] = -rms * p[k] + p[k - 1] - term * d[k];
                }
                q[0] = -rms * p[0] - term * d[0];
                sumsq = 0.0;
                y = 0.0;
                x = 0.0;
                for (i = 0; i < nCount; i++)
                {
                    dx = q[j];
                    for (k = j - 1; k >= 0; k--)
                        dx = dx * (Xval[i] - xbar) + q[k];


                    sumsq = sumsq + dx * dx;
                    y = Yval[i] * dx + y;
                    x = (Xval[i] - xbar) * dx * dx + x;
                }

                y = y / sumsq;
                rms = x / sumsq;
                term = sumsq / oldms;
                oldms = sumsq;
                parameterArray[j] = y * q[j];
                p[j] = q[j];
                // Adds y·q into the running power-series result, then shifts p into d and q into p
                // for the next degree.
                for (k = j - 1; k >= 0; k--)
                {
                    parameterArray[k] = y * q[k] + parameterArray[k];
                    d[k] = p[k];
                    p[k] = q[k];
                }
            }

            return true;
        }

    }
}
