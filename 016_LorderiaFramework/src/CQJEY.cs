/*
 * Solves a square linear system by Gaussian elimination without row swaps, followed by back
 * substitution, and uses it to map a coefficient matrix and a list of points to new points. It
 * runs one solve for the X values and one for the Y values. The elimination overwrites both the
 * matrix and the right-hand side.
 */
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;

internal sealed class CQJEY
{
    private CQJEY()
    {
    }

    /// <summary>
    /// Row count comes from the length of row 0 and column count from the length of row 1, so the
    /// matrix needs at least two rows. Each row is scaled so its pivot is 1 and the entries below
    /// it are cleared, stopping at the first zero pivot. Example: [[2,4],[1,3]] with [6,5] becomes
    /// [[1,2],[0,1]] with [3,2], and back substitution gives [-1,2].
    /// </summary>
    private static double[] SolveLinearSystem(double[][] matrix, double[] vector)
    {
        int RowCount = matrix[0].Length;
        int ColumnCount = matrix[1].Length;
        int KRow = 0;
        while ((KRow < RowCount) && (matrix[KRow][KRow] != 0))
        {
            double coef = matrix[KRow][KRow];
            for (int j = KRow; j < ColumnCount; j++)
            {
                if (matrix[KRow][j] != 0)
                    matrix[KRow][j] /= coef;
            }
            
            vector[KRow] = vector[KRow] / coef;
            for (int i = (KRow + 1); i < RowCount; i++)
            {
                double rate = matrix[i][KRow] / matrix[KRow][KRow];
                for (int j = 0; j < ColumnCount; j++)
                {
                    if (matrix[KRow][j] != 0)
                        matrix[i][j] -= (matrix[KRow][j] * rate);
                }
                vector[i] -= (vector[KRow] * rate);
            }
            KRow++;
        }
        int VectorSize = vector.Length;

        vector[VectorSize - 1] = vector[VectorSize - 1] / matrix[VectorSize - 1][VectorSize - 1];

        for (int i = (VectorSize - 2); i >= 0; i--)
        {
            double leftResult = vector[i];
            for (int j = (i + 1); j < VectorSize; j++)
            {
                leftResult -= (matrix[i][j] * vector[j]);
            }
            vector[i] = leftResult / matrix[i][i];

        }
        return vector;
    }
    
    public static LorderiaPoint[] SolvePoints(double[][] matrix, LorderiaPoint[] points)
    {
        // A null matrix or point list yields one default point instead of a solution.
        if (matrix == null)
        {
            return new LorderiaPoint[1] { new LorderiaPoint() };
        }
        if (points == null)
        {
            return new LorderiaPoint[1] { new LorderiaPoint() };
        }
        double[] xValues = new double[points.Length];
        double[] yValues = new double[points.Length];
        for (int i = 0; i < points.Length; i++)
        {
            xValues[i] = points[i].X;
            yValues[i] = points[i].Y;
        }
        // The X solve changes the matrix it is given, so the Y solve needs a copy made before the
        // X solve runs.
        double[][] matrixCopy = new double[matrix[0].Length][];
        for (int i = 0; i < matrix[0].Length; i++)
        {
            matrixCopy[i] = new double[matrix[1].Length];
        }
        for (int i = 0; i < matrix[0].Length; i++)
        {
            for (int j = 0; j < matrixCopy[1].Length; j++)
            {
                matrixCopy[i][j] = matrix[i][j];
            }
        }
        double[] result0 = SolveLinearSystem(matrix, xValues);
        double[] result1 = SolveLinearSystem(matrixCopy, yValues);
        LorderiaPoint[] resultPoints = new LorderiaPoint[result0.Length];
        for (int i = 0; i < result0.Length; i++)
        {
            resultPoints[i] = new LorderiaPoint();
            resultPoints[i].X = (float)result0[i];
            resultPoints[i].Y = (float)result1[i];
        }
        return resultPoints;
    }
}
