using System;
using System.Collections;
using System.Drawing;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Control points are always read as controlPts[0] to controlPts[3], so each array needs at
	/// least four entries.
	/// </summary>
	public class BezierUtil
	{
		/// <summary>
		/// Finds the intersection points of this Bezier3 curve and the Rectangle.
		/// </summary>
		/// <param name="controlPts">The control points of the Bezier3 curve.</param>
		/// <param name="topLeft">The top-left point of the rectangle.</param>
		/// <param name="bottomRight">The bottom-right point of the rectangle.</param>
		public static ArrayList IntersectBezier3Rectangle(PointF[] controlPts, PointF pt1, PointF topLeft, PointF bottomRight)
		{
			/*	
			 * Bezier3 Equation
			 *				B(t) = c0 * t^3 + c1 * 3 * t^2 * (1-t) + c2 * 3 * t * (1-t)^2 + c3 * (1-t)^3,
			 *				where c0, c1, c2, and c3 are the control points.
			 *		The reason of seemingly reverse order of coefficients has to do with the array index numbering
			 *		convention in method LORDERIAUtility.GetCubicRoots
			 *		
			 *	Line Equation
			 *			(y1-y2)x + (x2-x1)y + (x1y2-x2y1)	 where (x1, y1), (x2, y2) are two points on the line
			 *      
			 *	Intersection points are obtained by simultaneously solving the two equations
			 *		Algorithm
			 *		1. substitute the equation of Bezier3 Curve into the line equation to obtain a single variable equation of form
			 *			At^3 + Bt^2 + tC + D = 0, where t is within the interval [0, 1]
			 *
			 *		2. Find the roots and substitute back to get the coordinates of intersection points between the curve and the line.
			 *		
			 **/
			PointF secondPt = new PointF(bottomRight.X, topLeft.Y);
			// secondPt is the top-right corner and thirdPt the bottom-left.
			PointF thirdPt = new PointF(topLeft.X, bottomRight.Y);
			ArrayList intPts = new ArrayList();
			ArrayList pts = IntersectBezier3Line(controlPts, thirdPt, bottomRight);
			ArrayList pts2 = IntersectBezier3Line(controlPts, bottomRight, secondPt);
			ArrayList pts3 = IntersectBezier3Line(controlPts, topLeft, secondPt);
			ArrayList pts4 = IntersectBezier3Line(controlPts, thirdPt, topLeft);
			// Results are listed left, top, right, then bottom edge. A crossing exactly at a
			// corner lies on two edges and is listed twice.
			intPts.AddRange(pts4);
			intPts.AddRange(pts3);
			intPts.AddRange(pts2);
			intPts.AddRange(pts);
			return intPts;
		}

		/// <summary>
		/// Calculates the shortest distance between the Bezier3 and the point.
		/// The curve is rewritten as a cubic in each coordinate, a fifth degree polynomial is set up from it and the point,
		/// and its roots, found with zrhqr, are used as parameter values on the curve. The smallest distance between the
		/// point and the curve points at those parameter values is returned.
		/// </summary>
		/// <param name="controlPts">The control points of the Bezier3 curve.</param>
		/// <param name="pt">The point to measure from.</param>
		public static float ShortestDistance(PointF[] controlPts, PointF pt)
		{
			//degree of the polynomial
			int count = 5;
			double x1, x2, x3, x4;
			double y1, y2, y3, y4;
			double ax, bx, cx, ay, by, cy, dx, dy;
			double m, n;
			x1 = controlPts[0].X;
			x2 = controlPts[1].X;
			x3 = controlPts[2].X;
			x4 = controlPts[3].X;
			y1 = controlPts[0].Y;
			y2 = controlPts[1].Y;
			y3 = controlPts[2].Y;
			y4 = controlPts[3].Y;
			m = pt.X;
			n = pt.Y;
			// The curve is rewritten with s = 2t - 1, so s runs from -1 at controlPts[0] to 1 at
			// controlPts[3]: X(s) = ax s^3 + bx s^2 + cx s + dx. For x values 0, 1, 2, 3 this
			// gives ax = bx = 0 and cx = dx = 1.5, so X(-1) = 0 and X(1) = 3.
			ax = (x4 + 3 * (x2 - x3) - x1) / 8;
			bx = 3 * (x4 - x3 - x2 + x1) / 8;
			cx = (x4 - x1) / 2 - ax;
			dx = (x4 + x1) / 2 - bx;
			ay = (y4 + 3 * (y2 - y3) - y1) / 8;
			by = 3 * (y4 - y3 - y2 + y1) / 8;
			cy = (y4 - y1) / 2 - ay;
			dy = (y4 + y1) / 2 - by;
			// Sized count + 1 because zrhqr and hqr use indices 1 to count; index 0 stays unused.
			float[] outReal = new float[count + 1];
			float[] outImagine = new float[count + 1];
			float[] coefs = new float[count + 1];
			//set up the polynomial
			coefs[5] = (float)(3 * (ax * ax + ay * ay));
			coefs[4] = (float)(5 * (bx * ax + by * ay));
			coefs[3] = (float)(2 * (bx * bx + by * by) + cx * ax + cy * ay + 3 * (cx * ax + cy * ay));
			coefs[2] = (float)(3 * (cx * bx + dx * ax + cy * by + dy * ay - ax * m - ay * n));
			coefs[1] = (float)(cx * cx + cy * cy + 2 * dx * bx + 2 * dy * by - 2 * bx * m - 2 * by * n);
			coefs[0] = (float)(dx * cx + dy * cy - cx * m - cy * n);
			// Vanishing leading terms lower the degree, so zrhqr never divides by zero.
			while (count > 0 && coefs[count] == 0)
				count--;
			//use rootFinder to find the roots of the polynomial
			zrhqr(coefs, count, outReal, outImagine);
			float[] distances = new float[count + 3];
			// The two end points are candidates too. Only the real part of each root is used as a
			// parameter value, clamped to the curve's [-1, 1]; distances[0] is never filled and is
			// left out of the minimum.
			distances[count + 1] = (float)System.Math.Sqrt((x1 - m) * (x1 - m) + (y1 - n) * (y1 - n));
			distances[count + 2] = (float)System.Math.Sqrt((x4 - m) * (x4 - m) + (y4 - n) * (y4 - n));
			for (int i = 1; i <= count; i++)
			{
				float z = System.Math.Max(-1, System.Math.Min(1, outReal[i]));
				double xx = ax * z * z * z + bx * z * z + cx * z + dx;
				double yy = ay * z * z * z + by * z * z + cy * z + dy;
				distances[i] = (float)System.Math.Sqrt((xx - m) * (xx - m) + (yy - n) * (yy - n));
			}
			float min = distances[1];
			for (int k = 2; k < count + 3; k++)
			{
				if (distances[k] < min)
				{
					min = distances[k];
				}
			}
			return min;
		}

		/*Four subroutine defining polynomial system from graphic gems IV_____RootFinding*/

		/// <summary>
		/// This routine transforms the problem of finding the zeros to a polynomial into a companion matrix eigen problem.
		/// ZRHQR (RPOLY)  finds the zeros of a polynomial by computing the eigen	
		/// values of the companion matrix.
		///We have the companion matrix hessMatrix, whose first row holds
		///-coefs[degree-1]/coefs[degree], ..., -coefs[0]/coefs[degree]
		///and whose sub-diagonal holds ones.
		///The roots of the polynomial equation, which are the eigenvalues of the matrix hessMatrix, are what we want to
		///find. To eliminate the complex number operation, the real
		///part of the eigenvalues are stored in rtr and the imaginary part in rti, sorted by the real part.
		/// </summary>
		/// <param name="coefs">Coefficients of the polynomial we want to find the roots of.</param>
		/// <param name="degree">Order of the given polynomial.</param>
		/// <param name="rtr">The real parts of the roots.</param>
		/// <param name="rti">The imaginary parts of the roots.</param>
		public static void zrhqr(float[] coefs, int degree, float[] rtr, float[] rti)
		{
			// The matrix is fixed at 50 by 50 with row and column 0 unused, so degree can be at
			// most 49.
			int matrixSize = 50;
			float[,] hessMatrix;
			int i, j;
			hessMatrix = new float[matrixSize, matrixSize];
			for (i = 1; i <= degree; i++)
			{
				// For x^2 - 3x + 2 (coefs 2, -3, 1) the matrix is [[3, -2], [1, 0]], whose
				// eigenvalues 1 and 2 are the roots. Dividing by coefs[degree] requires it to be
				// non-zero.
				hessMatrix[1, i] = -coefs[degree - i] / coefs[degree];
				for (j = 2; j <= degree; j++)
					hessMatrix[j, i] = 0;
				if (i != degree)
					hessMatrix[i + 1, i] = 1;
			}
			balanc(hessMatrix, degree);
			//the algebraic eigenvalue solver modified so that it can deal with the degenerate case 
			//of a matrix with improper eigenvalues
			hqr(hessMatrix, degree, rtr, rti);
			// Insertion sort of entries 1 to degree by ascending real part, moving each imaginary
			// part with its real part; in the example rtr[1] = 1 and rtr[2] = 2.
			for (j = 2; j <= degree; j++)
			{
				float x = rtr[j], y = rti[j];
				for (i = j - 1; (i >= 1) && (rtr[i] > x); i--)
				{
					rtr[i + 1] = rtr[i];
					rti[i + 1] = rti[i];
				}
				rtr[i + 1] = x;
				rti[i + 1] = y;
			}
		}

		/// <summary>
		/// Companion Matrix throughout the calculation is to be balanced to reduce the rounding error.
		/// </summary>
		public static void balanc(float[,] hessMatrix, int n)
		{
			// Scaling only by powers of 2 changes exponents, not mantissas, so the balancing
			// itself adds no rounding error.
			float radix = 2;
			float sqrdx = radix * radix;
			int gaussSeidel = 0; //Gauss-Seidel procedure
			// Passes repeat until one makes no change; a row and column are rescaled only when
			// that brings their combined norm below 95 percent of its old value.
			while (gaussSeidel == 0)
			{
				gaussSeidel = 1;
				for (int nRow = 1; nRow <= n; nRow++)
				{
					float rowLen, columnLen;
					rowLen = columnLen = 0;
					for (int nColumn = 1; nColumn <= n; nColumn++)
					{
						if (nColumn != nRow)
						{
							rowLen += System.Math.Abs(hessMatrix[nColumn, nRow]);
							columnLen += System.Math.Abs(hessMatrix[nRow, nColumn]);
						}
					}
					// A row or column with no off-diagonal weight is skipped, since no scale can
					// balance it.
					if ((columnLen != 0) && (rowLen != 0))
					{
						float scaleParam = columnLen / radix;
						float scale = 1;
						float sum = columnLen + rowLen;
						//scaling process
						while (rowLen < scaleParam)
						{
							rowLen *= sqrdx;
						}
						scaleParam = columnLen * radix;
						while (rowLen > scaleParam)
						{
							scale /= radix;
							rowLen /= sqrdx;
						}
						if ((columnLen + rowLen) / scale < 0.95 * sum)
						{
							gaussSeidel = 0;
							scaleParam = 1 / scale;
							// Dividing a row and multiplying the matching column by the same
							// factor is a similarity transform, so the eigenvalues are unchanged.
							for (int nColumn = 1; nColumn <= n; nColumn++)
							{
								hessMatrix[nRow, nColumn] *= scaleParam;
							}
							for (int nColumn = 1; nColumn <= n; nColumn++)
							{
								hessMatrix[nColumn, nRow] *= scale;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// This routine is to find the eigenvalues of the companion matrix by first 
		/// transforming the matrix into a upper Hessenberg matrix then use the
		/// algebraic eigenvalue solver of LR transformation with Shifting.
		/// </summary>
		/// <param name="hessMatrix">The Hessenberg matrix.</param>
		/// <param name="degreeOfMat">The order of the companion matrix.</param>
		/// <param name="wr">The real parts of the eigenvalues.</param>
		/// <param name="wi">The imaginary parts of the eigenvalues.</param>
		public static void hqr(float[,] hessMatrix, int degreeOfMat, float[] wr, float[] wi)
		{
			float p = 0, q = 0, r = 0;
			float tempSum;
			int l;
			// tempSum is the norm of the upper Hessenberg part; it replaces s in the small-element
			// test when both diagonal neighbours are zero.
			tempSum = 0;
			for (int nRows = 1; nRows <= degreeOfMat; nRows++)
			{
				//to elminate the unnecessary multipulations
				for (int nColumns = Max(nRows - 1, 1); nColumns <= degreeOfMat; nColumns++)
				{
					tempSum += System.Math.Abs(hessMatrix[nRows, nColumns]);
				}
			}
			// Indices run from 1 and hessMatrix is overwritten. Eigenvalues are taken from the
			// bottom of the active block; n shrinks by one or two as they converge, and wr and wi
			// need degreeOfMat + 1 entries.
			int n = degreeOfMat;
			float t = 0; /* Gets changed only by an exceptional shift.*/

			while (n >= 1)
			{
				int its = 0;
				do
				{
					float s;
					for (l = n; l >= 2; l--)
					{
						/* First look for single small sub-diagonal element.*/
						s = System.Math.Abs(hessMatrix[l - 1, l - 1]) + System.Math.Abs(hessMatrix[l, l]);
						if (s == 0)
						{
							s = tempSum;
						}
						// The sub-diagonal element counts as zero when adding it leaves s
						// unchanged in float precision; l is then the top of the unreduced block.
						if (System.Math.Abs(hessMatrix[l, l - 1]) + s == s)
						{
							break;
						}
					}
					float x = hessMatrix[n, n];
					if (l == n) /*One root found*/
					{
						// Adding t restores the exceptional shifts already subtracted from the
						// diagonal.
						wr[n] = (x + t);
						wi[n--] = 0;
					}
					else
					{
						float y = hessMatrix[n - 1, n - 1], w = hessMatrix[n, n - 1] * hessMatrix[n - 1, n];
						float z;
						int m;
						if (l == (n - 1)) /*Two roots found...*/
						{
							q = (0.5f * (y - x));
							p = q * q + w;
							z = (float)System.Math.Sqrt((float)System.Math.Abs(p));
							x += t;
							if (p >= 0) /* ... a real pair*/
							{
								// Adding z with the sign of q avoids cancellation, and the second
								// root x - w / z follows from the product of the pair.
								z = q + Sign(z, q);
								wr[n] = (wr[n - 1] = x + z);
								if (z != 0)
									wr[n] = x - w / z;
								wi[n] = (wi[n - 1] = 0);
							}
							else /*...a conjugate pair*/
							{
								wr[n] = (wr[n - 1] = x + q);
								// A conjugate pair shares the real part x + q; wi[n] gets z and
								// wi[n - 1] gets -z.
								wi[n - 1] = -(wi[n] = z);
							}
							n -= 2; /* Reduce n by 2.*/
						}
						else
						{
							// After 10 and 20 iterations without convergence a different shift is
							// used to break out of a cycle.
							if ((its == 10) || (its == 20))
							{
								/* Form exceptional shift*/
								t += x;
								for (int i = 1; i <= n; i++)
								{
									hessMatrix[i, i] -= x;
								}
								/* Form shift*/
								s = System.Math.Abs(hessMatrix[n, n - 1]) + System.Math.Abs(hessMatrix[n - 1, n - 2]);
								x = y = s * 0.75f;
								w = s * s * (-0.4375f);
							}
							its += 1;
							// Looks for two consecutive small sub-diagonal elements so the double
							// QR step can start at m rather than l.
							for (m = n - 2; m >= l; m--)
							{
								float h;
								z = hessMatrix[m, m];
								r = x - z;
								s = y - z;
								p = (r * s - w) / hessMatrix[m + 1, m] + hessMatrix[m, m + 1];
								q = hessMatrix[m + 1, m + 1] - z - r - s;
								r = hessMatrix[m + 2, m + 1];
								s = System.Math.Abs(p) + System.Math.Abs(q) + System.Math.Abs(r);
								p /= s;
								q /= s;
								r /= s; /* Scale to prevent overflow*/
								if (m == l)
									break;
								h = System.Math.Abs(hessMatrix[m, m - 1]) * (System.Math.Abs(q) + System.Math.Abs(r));
								float hh = System.Math.Abs(p) * (System.Math.Abs(hessMatrix[m - 1, m - 1]) + System.Math.Abs(z) + System.Math.Abs(hessMatrix[m + 1, m + 1]));
								if (h + hh == hh) /* Check for convergence. */
									break;
							}
							// Entries two and three places below the diagonal are zeroed from m +
							// 2 on before the double step.
							for (int i = m + 2; i <= n; i++)
							{
								hessMatrix[i, i - 2] = 0;
								if (i != (m + 2))
									hessMatrix[i, i - 3] = 0;
							}

							for (int k = m; k <= n - 1; k++)
							{
								/* Double QR step, for m <= k <= n-1. */
								if (k != m)
								{
									p = hessMatrix[k, k - 1];
									q = hessMatrix[k + 1, k - 1];
									// At k = n - 1 there is no third row, so r is taken as zero.
									r = (k == n - 1) ? 0 : hessMatrix[k + 2, k - 1];
									if ((x = System.Math.Abs(p) + System.Math.Abs(q) + System.Math.Abs(r)) != 0)
									{
										p /= x;
										q /= x;
										r /= x;
									}
								}

								if ((s = Sign((float)System.Math.Sqrt(p * p + q * q + r * r), p)) != 0)
								{
									if (k == m)
									{
										if (l != m)
										{
											hessMatrix[k, k - 1] = -hessMatrix[k, k - 1];
										}
									}
									else
										hessMatrix[k, k - 1] = -s * x;
									p += s;
									x = p / s;
									y = q / s;
									z = r / s;
									q /= p;
									r /= p;
									/* Row modification.*/
									for (int j = k; j <= n; j++)
									{
										p = hessMatrix[k, j] + q * hessMatrix[k + 1, j];
										if (k != (n - 1))
										{
											p += r * hessMatrix[k + 2, j];
											hessMatrix[k + 2, j] -= p * z;
										}
										hessMatrix[k + 1, j] -= p * y;
										hessMatrix[k, j] -= p * x;
									}
									int mmin = (n < (k + 3)) ? n : (k + 3);
									/* Column modification.*/
									for (int i = l; i <= mmin; i++)
									{
										p = x * hessMatrix[i, k] + y * hessMatrix[i, k + 1];
										if (k != (n - 1))
										{
											p += z * hessMatrix[i, k + 2];
											hessMatrix[i, k + 2] -= p * r;
										}
										hessMatrix[i, k + 1] -= p * q;
										hessMatrix[i, k] -= p;
									}
								}/* (s != 0) */
							}/* k loop */
						}/* not one or two roots*/
					}/* not converged*/
				} while (l < n - 1);
			}
		}

		/// <summary>
		/// change the sign of a to have b's sign.
		/// </summary>
		public static float Sign(float a, float b)
		{
			// A zero b counts as positive, giving |a|.
			return (b >= 0.0) ? System.Math.Abs(a) : -System.Math.Abs(a);
		}

		/// <summary>
		/// Returns larger value between a and b.
		/// </summary>
		public static int Max(int a, int b)
		{
			int maxx;
			if (a > b)
			{
				maxx = a;
			}
			else
			{
				maxx = b;
			}
			return maxx;
		}

		/// <summary>
		/// One main reason to use Bezier curve is to reduce the size of the stored data and hence, the memory required.   Another advantage is 
		/// that a Bezier curve is more smooth.  However, if we parse the curve into points then both the amount of data and 
		/// its entrophy have increased.   To reduce the entrophy of the data, we can keep the effect of using Bezie curves to avoid
		/// parsing the curve into points. The following list of code shows a way of finding the intersection points between a Bezier3 
		/// curve and a line by Bezier formula and transformation into polynomials.
		/// </summary>
		/// <param name="controlPts">The control points of the Bezier3 curve.</param>
		/// <param name="a1">The first end point of the line.</param>
		/// <param name="a2">The second end point of the line.</param>
		public static ArrayList IntersectBezier3Line(PointF[] controlPts, PointF a1, PointF a2)
		{
			PointF diff1 = new PointF(0, 0), diff2 = new PointF(0, 0);
			PointF diff3 = new PointF(0, 0), cubic = new PointF(0, 0);
			double[] roots = new double[4];
			ArrayList intPts = new ArrayList();
			double[] polyCoe = new double[4];
			// cubicA to cubicD are the coefficients of B(t) = A t^3 + B t^2 + C t + D, with t = 0
			// at controlPts[0]. For x values 0, 1, 2, 3 they are 0, 0, 3 and 0, so x = 3t.
			diff1 = Multiply(controlPts[0], -1);
			diff2 = Multiply(controlPts[1], 3);
			diff3 = Multiply(controlPts[2], -3);
			cubic = Add(diff1, Add(diff2, Add(diff3, controlPts[3])));
			PointF cubicA = new PointF(cubic.X, cubic.Y);
			diff1 = Multiply(controlPts[0], 3);
			diff2 = Multiply(controlPts[1], -6);
			diff3 = Multiply(controlPts[2], 3);
			cubic = Add(diff1, Add(diff2, diff3));
			PointF cubicB = new PointF(cubic.X, cubic.Y);
			diff1 = Multiply(controlPts[0], -3);
			diff2 = Multiply(controlPts[1], 3);
			cubic = Add(diff1, diff2);
			PointF cubicC = new PointF(cubic.X, cubic.Y);
			PointF cubicD = new PointF(controlPts[0].X, controlPts[0].Y);
			/*	Define line 
			*			(y1 - y2)x + (x2 - x1)y + (x1y2 - x2y1)
			*		where (x1, y1), (x2, y2) are two end points of the line
			**/
			PointF cubicLine = new PointF(a1.Y - a2.Y, a2.X - a1.X);
			// For a1 = (0, 0) and a2 = (2, 1) this gives -x + 2y + 0 = 0, which both ends satisfy.
			float cubicBK = (a1.X * a2.Y - a2.X * a1.Y);

			// Substituting B(t) into the line equation gives a cubic in t; polyCoe runs from the
			// t^3 coefficient down to the constant.
			polyCoe[0] = Dot(cubicLine, cubicA);
			polyCoe[1] = Dot(cubicLine, cubicB);
			polyCoe[2] = Dot(cubicLine, cubicC);
			polyCoe[3] = Dot(cubicLine, cubicD) + cubicBK;
			int rootNo = LORDERIAUtility.GetCubicRoots(polyCoe, roots);
			for (int j = 0; j < rootNo; j++)
			{
				double t = roots[j];
				// Roots outside [0, 1] lie on the extended curve, not the drawn segment.
				if (0 <= t && t <= 1)
				{
					// The point is found by repeated interpolation of the control points, which
					// gives B(t) without the power-basis coefficients.
					PointF a = Lerp(controlPts[0], controlPts[1], t);
					PointF b = Lerp(controlPts[1], controlPts[2], t);
					PointF c = Lerp(controlPts[2], controlPts[3], t);
					PointF d = Lerp(a, b, t);
					PointF e = Lerp(b, c, t);
					PointF intPt = Lerp(d, e, t);
					// The bounds test takes the ends in either order: Y for a vertical line, X for a
					// horizontal one, both for any other.
					if (a1.X == a2.X)
					{
						if (System.Math.Min(a1.Y, a2.Y) <= intPt.Y && intPt.Y <= System.Math.Max(a1.Y, a2.Y))
						{
							intPts.Add(intPt);
						}
					}
					else
					{
						if (a1.Y == a2.Y)
						{
							if (System.Math.Min(a1.X, a2.X) <= intPt.X && intPt.X <= System.Math.Max(a1.X, a2.X))
							{
								intPts.Add(intPt);
							}
						}
						else
						{
							if (GreaterThan(intPt, new PointF(System.Math.Min(a1.X, a2.X), System.Math.Min(a1.Y, a2.Y))) &&
								LessThan(intPt, new PointF(System.Math.Max(a1.X, a2.X), System.Math.Max(a1.Y, a2.Y))))
							{
								intPts.Add(intPt);
							}
						}
					}
				}
			}
			return intPts;
		}

		/// <summary>
		/// Dot product of two points.
		/// </summary>
		public static double Dot(PointF pt1, PointF pt2)
		{
			return pt1.X * pt2.X + pt1.Y * pt2.Y;
		}

		/// <summary>
		/// Add two points as if they were vectors.
		/// </summary>
		public static PointF Add(PointF pt1, PointF pt2)
		{
			return new PointF(pt1.X + pt2.X, pt1.Y + pt2.Y);
		}

		/// <summary>
		/// Interpolate between two points as if they were vectors.
		/// </summary>
		public static PointF Lerp(PointF pt1, PointF pt2, double t)
		{
			return new PointF((float)(pt1.X + (pt2.X - pt1.X) * t), (float)(pt1.Y + (pt2.Y - pt1.Y) * t));
		}

		/// <summary>
		/// Dis surpasses that in both x and y directions.
		/// </summary>
		public static Boolean GreaterThan(PointF dis, PointF that)
		{
			return ((dis.X >= that.X) && (dis.Y >= that.Y));
		}

		/// <summary>
		/// Dis is less that that in both x and y directions.
		/// </summary>
		public static Boolean LessThan(PointF dis, PointF that)
		{
			return ((dis.X <= that.X) && (dis.Y <= that.Y));
		}

		/// <summary>
		/// Mutiplies by a scalar.
		/// </summary>
		public static PointF Multiply(PointF dis, int scalar)
		{
			return new PointF((dis.X * scalar), (dis.Y * scalar));
		}
	}
}
