using System;
using System.Collections.Generic;
using LORDERIA.ObjectLibrary;
using CGlobalDataManager;
using System.Runtime.Serialization;
using System.Collections;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// LORDERIADeg3Bezier is an LORDERIA entity which contains four control points
	/// representing a 3rd degree Bezier curve.
	/// </summary>
	/// 
	[Serializable]
	public class LORDERIADeg3Bezier : LORDERIAEntity
	{
		//specifies the control points of the bezier curve
		private LORDERIAPointEx[] ctrlPts;

		/// <summary>
		/// Constructor creates a LORDERIADeg3Bezier entity.
		/// </summary>
		public LORDERIADeg3Bezier()
		{
			entityType = EN_EntityType.DEG3BEZIER;

			// The default curve always has exactly four control points, all starting at the
			// default point value.
			ctrlPts = new LORDERIAPointEx[4];
			for (int i = 0; i < 4; i++)
			{
				ctrlPts[i] = new LORDERIAPointEx();
			}
		}
		
		/// <summary>
		/// Overloaded Constructor creates a LORDERIADeg3Bezier entity.
		/// </summary>
		/// <param name="controlPts">The control points.</param>
		public LORDERIADeg3Bezier(LORDERIAPointEx[] controlPts)
		{
			entityType = EN_EntityType.DEG3BEZIER;

			// The array takes the caller's length but only the first four points are copied, so
			// the input must hold at least four points.
			ctrlPts = new LORDERIAPointEx[controlPts.Length];

			for (int i = 0; i < 4; i++)
			{
				ctrlPts[i] = new LORDERIAPointEx();
				ctrlPts[i].X = controlPts[i].X;
				ctrlPts[i].Y = controlPts[i].Y;
				ctrlPts[i].W = controlPts[i].W;
			}
		}

		/// <summary>
		/// Constructor used to restore a LORDERIADeg3Bezier entity from serialized data.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">The source context of the serialized data.</param>
		protected LORDERIADeg3Bezier(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				// Files written before the modified version carry no control points, and then
				// ctrlPts stays null.
				ctrlPts = (LORDERIAPointEx[])info.GetValue("deg3BezierCP", typeof(LORDERIAPointEx[]));
			}
		}
		
		/// <summary>
		/// Retrieves the list of ProximityPoints to be added to the existing list
		/// </summary>
		/// <param name="proximityList">The existing ProximityList</param>
		/// <returns>Appended proximityList</returns>
		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			proximityList.Add((LORDERIAPointEx)ctrlPts[0]);
			// Only the two end points are offered for snapping; the inner control points are not
			// on the curve.
			proximityList.Add((LORDERIAPointEx)ctrlPts[ctrlPts.Length - 1]);
			return proximityList;
		}

		/// <summary>
		/// Allocates a LORDERIADeg3Bezier entity of the same type as the current 
		/// LORDERIADeg3Bezier entity and initializesit to be exact replica 
		/// of the current LORDERIADeg3Bezier entity.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// The points are copied here and then copied again by the constructor, so the clone
			// shares no point objects with this curve.
			LORDERIAPointEx[] controlPoints = new LORDERIAPointEx[ctrlPts.Length];

			for (int i = 0; i < ctrlPts.Length; i++)
			{
				controlPoints[i] = new LORDERIAPointEx();
				controlPoints[i].X = this.ctrlPts[i].X;
				controlPoints[i].Y = this.ctrlPts[i].Y;
				controlPoints[i].W = this.ctrlPts[i].W;
			}
			LORDERIADeg3Bezier bez = new LORDERIADeg3Bezier(controlPoints);
			// Copying the base entity fields after construction keeps the clone's shared settings
			// equal to this curve's.
			CopyEntityFields(bez);
			
			return (bez);
		}
		
        /// <summary>
        /// Computes the LORDERIADeg3Bezier entity's boundary rectangle.
        /// The point coordinates are of the view (window) coordinate system.
        /// </summary>
        /// <param name="entityLowerLeftPt">The LORDERIAPointEx storage to be
        /// filled by this method with the LORDERIA entity's lower-left
        /// coordinates.</param> 
        /// <param name="entityUpperRightPt">The LORDERIAPointEx storage to be
        /// filled by this method with the LORDERIA entity's upper-right
        /// coordinates.</param>
        /// <returns>true if successful, false otherwise.</returns>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			double Yroot0 = 0, Yroot1 = 0, Xroot0 = 0, Xroot1 = 0, Yvalue = 0, Xvalue0 = 0, Xvalue1 = 0;
			int Count = ctrlPts.Length;

			double x0 = this.ctrlPts[0].X;
			double x1 = this.ctrlPts[1].X;
			double x2 = this.ctrlPts[2].X;
			double x3 = this.ctrlPts[3].X;

			double y0 = this.ctrlPts[0].Y;
			double y1 = this.ctrlPts[1].Y;
			double y2 = this.ctrlPts[2].Y;
			double y3 = this.ctrlPts[3].Y;

			// These are the power-basis coefficients, giving x(t) = cx*t^3 + bx*t^2 + ax*t + x0,
			// and likewise for y.
			double ax = 3 * (x1 - x0);
			double bx = 3 * (x2 - x1) - ax;
			double cx = x3 - x0 - ax - bx;

			double ay = 3 * (y1 - y0);
			double by = 3 * (y2 - y1) - ay;
			double cy = y3 - y0 - ay - by;

            // The derivative is dx*t^2 + ex*t + fx. For example, x0..x3 = 0, 3, 3, 0 gives ax = 9,
            // bx = -9, cx = 0, so dx = 0.
            double dx = 3 * cx;
            double ex = 2 * bx;
            double fx = ax;
            double dy = 3 * cy;
            double ey = 2 * by;
            double fy = ay;

            // take the roots of the parametric curve's first derivatives.
            // Any roots which fall within the parametric range are
            // extrema of the curve and may extend its extents beyond
            // the end points.

            // With no cubic term the derivative is linear and its one root is -f/e.
            Yroot0 = dy == 0 ? -fy / ey : (-ey + System.Math.Sqrt(ey * ey - 4 * dy * fy)) / (2 * dy);
            Yroot1 = dy == 0 ? Yroot0 : (-ey - System.Math.Sqrt(ey * ey - 4 * dy * fy)) / (2 * dy);

            Xroot0 = dx == 0 ? -fx / ex : (-ex + System.Math.Sqrt(ex * ex - 4 * dx * fx)) / (2 * dx);
            Xroot1 = dx == 0 ? Xroot0 : (-ex - System.Math.Sqrt(ex * ex - 4 * dx * fx)) / (2 * dx);

			// The coefficients above read all four points, so this guard cannot protect an empty
			// array.
			if (Count <= 0)
			{
				return false;
			}
			else
			{
				// Starting from opposite infinities lets the first end-point comparison always set
				// each bound.
				entityLowerLeftPt.X = Double.PositiveInfinity;
				entityLowerLeftPt.Y = Double.PositiveInfinity;
				entityUpperRightPt.X = Double.NegativeInfinity;
				entityUpperRightPt.Y = Double.NegativeInfinity;



				if (ctrlPts[0].X < entityLowerLeftPt.X)
				{
					entityLowerLeftPt.X = ctrlPts[0].X;
				}
				if (ctrlPts[3].X < entityLowerLeftPt.X)
				{
					entityLowerLeftPt.X = ctrlPts[3].X;
				}
				if (ctrlPts[0].Y < entityLowerLeftPt.Y)
				{
					entityLowerLeftPt.Y = ctrlPts[0].Y;
				}
				if (ctrlPts[3].Y < entityLowerLeftPt.Y)
				{
					entityLowerLeftPt.Y = ctrlPts[3].Y;
				}

				if (ctrlPts[0].X > entityUpperRightPt.X)
				{
					entityUpperRightPt.X = ctrlPts[0].X;
				}
				if (ctrlPts[3].X > entityUpperRightPt.X)
				{
					entityUpperRightPt.X = ctrlPts[3].X;
				}
				if (ctrlPts[0].Y > entityUpperRightPt.Y)
				{
					entityUpperRightPt.Y = ctrlPts[0].Y;
				}
				if (ctrlPts[3].Y > entityUpperRightPt.Y)
				{
					entityUpperRightPt.Y = ctrlPts[3].Y;
				}



				// Only roots inside 0..1 lie on the drawn curve; the value at a root is used to
				// widen the box past the end points.
				if ((0 <= Yroot0) && (Yroot0 <= 1))
				{
					double Yvalue0 = cy * Yroot0 * Yroot0 * Yroot0 + by * Yroot0 * Yroot0 + ay * Yroot0 + y0;
					if (Yvalue0 < entityLowerLeftPt.Y)
					{
						entityLowerLeftPt.Y = Yvalue0;
					}
					if (Yvalue0 > entityUpperRightPt.Y)
					{
						entityUpperRightPt.Y = Yvalue0;
					}
				}
				if (0 <= Yroot1 && Yroot1 <= 1)
				{
					Yvalue = cy * Yroot1 * Yroot1 * Yroot1 + by * Yroot1 * Yroot1 + ay * Yroot1 + y0;
					if (Yvalue < entityLowerLeftPt.Y)
					{
						entityLowerLeftPt.Y = Yvalue;
					}
					if (Yvalue > entityUpperRightPt.Y)
					{
						entityUpperRightPt.Y = Yvalue;
					}
				}
				if ((0 <= Xroot0) && (Xroot0 <= 1))
				{
					Xvalue0 = cx * Xroot0 * Xroot0 * Xroot0 + bx * Xroot0 * Xroot0 + ax * Xroot0 + x0;
					if (Xvalue0 < entityLowerLeftPt.X)
					{
						entityLowerLeftPt.X = Xvalue0;
					}
					if (Xvalue0 > entityUpperRightPt.X)
					{
						entityUpperRightPt.X = Xvalue0;
					}
				}
				if ((0 <= Xroot1) && (Xroot1 <= 1))
				{
					Xvalue1 = cx * Xroot1 * Xroot1 * Xroot1 + bx * Xroot1 * Xroot1 + ax * Xroot1 + x0;
					if (Xvalue1 < entityLowerLeftPt.X)
					{
						entityLowerLeftPt.X = Xvalue1;
					}
					if (Xvalue1 > entityUpperRightPt.X)
					{
						entityUpperRightPt.X = Xvalue1;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// Splits this 3rd degree (deg3) bezier curve at the parameters
		/// found from its analytical properties and adds the resulting
		/// curve segments to the given list.
		/// </summary>
		/// <param name="bezList">List receiving the Bezier CurveSegments.</param>
		/// <param name="scale">Given scale value.</param>
		public void GetMonoToneCurves(ArrayList bezList, double scale)
		{
            double ptT0;
            double ptT = 0;
            //to store the parameters at which the current CurveSegment is split
            ArrayList ptTList = new ArrayList();

			// These are the cubic, quadratic and linear power-basis coefficients of x(t) and y(t),
			// with the constant term left out.
			double CtrlPt0X = -ctrlPts[0].X + 3 * ctrlPts[1].X - 3 * ctrlPts[2].X + ctrlPts[3].X;
            double CtrlPt1X = 3 * ctrlPts[0].X - 6 * ctrlPts[1].X + 3 * ctrlPts[2].X;
            double CtrlPt2X = -3 * ctrlPts[0].X + 3 * ctrlPts[1].X;
            double CtrlPt0Y = -ctrlPts[0].Y + 3 * ctrlPts[1].Y - 3 * ctrlPts[2].Y + ctrlPts[3].Y;
            double CtrlPt1Y = 3 * ctrlPts[0].Y - 6 * ctrlPts[1].Y + 3 * ctrlPts[2].Y;
            double CtrlPt2Y = -3 * ctrlPts[0].Y + 3 * ctrlPts[1].Y;
            
            double sqrtOffset;
            double ptT1;
            double ptT2;
            ptT0 = -1;
            // A zero cross product of the cubic and quadratic terms would divide by zero, so no
            // split parameters are found then.
            if ((CtrlPt0Y * CtrlPt1X - CtrlPt0X * CtrlPt1Y) != 0)
            {
                ptT0 = -(CtrlPt0Y * CtrlPt2X - CtrlPt0X * CtrlPt2Y) / (2 * (CtrlPt0Y * CtrlPt1X - CtrlPt0X * CtrlPt1Y));
                // The two candidates are ptT0 plus or minus the root of this value; a negative
                // value means no real candidates.
                double checksqrt = ((ptT0 * ptT0) - (CtrlPt1Y * CtrlPt2X - CtrlPt1X * CtrlPt2Y) / (3 * (CtrlPt0Y * CtrlPt1X - CtrlPt0X * CtrlPt1Y)));
                checksqrt = checksqrt >= 0 ? checksqrt : -1;
                if (checksqrt != -1)
                {
                    sqrtOffset = System.Math.Sqrt((double)checksqrt);
                    ptT1 = ptT0 - sqrtOffset;
                    // Rounding to 10 places keeps values that fall on 0 or 1 through rounding
                    // noise from producing zero-length pieces.
                    if (System.Math.Round(ptT1, 10) > 0 && System.Math.Round(ptT1, 10) < 1)
                    {
                        ptTList.Add((double)ptT1);
                    }

                    ptT2 = ptT0 + sqrtOffset;
                    if(System.Math.Round(ptT2, 10) > 0 && System.Math.Round(ptT2, 10) < 1)
                    {
                        ptTList.Add((double)ptT2);
                    }

                }
            }
			LORDERIAPointEx[] ctrlPoints = this.ctrlPts;
			LORDERIAPointEx[] newCtrlPoints = this.ctrlPts;			
			LORDERIADeg3Bezier bez = this;
			if(ptTList.Count != 0)
			{
                ptT = 0;
                double ptTTemp = 0;
                LORDERIAPointEx[] rightCtrlPoints = null;
                // The parameters are sorted ascending so that each split happens further along the
                // curve than the one before.
                ptTList.Sort();
                for (int ptListCount = 0; ptListCount < ptTList.Count; ptListCount++)
                {
                    newCtrlPoints = ctrlPoints = bez.ControlPoints;

                    ptT = (double)ptTList[ptListCount];		
                    // The remaining piece starts at the previous split ptTTemp, so the split is
                    // made at the parameter of ptT on that piece.
                    LORDERIAUtility.SubdivideBezier(ctrlPoints,out newCtrlPoints,out rightCtrlPoints,(ptT - ptTTemp) / (1 - ptTTemp));
                    ptTTemp = ptT;
                    bezList.Add ((LORDERIADeg3Bezier)(new LORDERIADeg3Bezier(rightCtrlPoints)));
                    bez = new LORDERIADeg3Bezier(newCtrlPoints);
                }
                // The last left piece from the final split is added after the loop.
                bezList.Add ((LORDERIADeg3Bezier)(new LORDERIADeg3Bezier(newCtrlPoints)));
			}
			else
			{
				// With no split, this curve itself is added rather than a copy, so later changes
				// to it show in the list.
				bezList.Add((LORDERIADeg3Bezier)this);
			}
		}

		/// <summary>
		/// This function is used to get the normal to the curve at point t.
		/// </summary>
		/// <param name="P">The control polugon.</param>
		/// <param name="t">The parameter at which the normal is required.</param>
		/// <returns></returns>
		private LORDERIAPointEx GetNormal(LORDERIAPointEx[] P,double t)
		{
            LORDERIAPointEx[] PC =  {new LORDERIAPointEx(), new LORDERIAPointEx(), new LORDERIAPointEx()}; 
			// When a handle is zero-length, the derivative's end control point falls back to the
			// next point so the tangent does not vanish at that end.
			if(P[0].X - P[1].X == 0 && P[0].Y - P[1].Y == 0)
			{
				PC[0].X = 3 * (P[2].X - P[0].X);
				PC[0].Y = 3 * (P[2].Y - P[0].Y);
			}
			else
			{
				PC[0].X = 3 * (P[1].X - P[0].X);
				PC[0].Y = 3 * (P[1].Y - P[0].Y);
			}
			PC[1].X = 3 * (P[2].X - P[1].X);
			PC[1].Y = 3 * (P[2].Y - P[1].Y);
			if(P[3].X - P[2].X == 0 && P[3].Y - P[2].Y == 0)
			{
				PC[2].X = PC[1].X;
				PC[2].Y = PC[1].Y;
			}
			else
			{
				PC[2].X = 3 * (P[3].X - P[2].X);
				PC[2].Y = 3 * (P[3].Y - P[2].Y);
			}
			LORDERIAPointEx BC1 = new LORDERIAPointEx();
			// This is the derivative's quadratic Bezier evaluated at t; the normal is the tangent
			// turned 90 degrees left and made unit length.
			LORDERIAPointEx C = LORDERIAUtility.BezierCurveFunc(PC,t,2);
			// A zero tangent makes mag zero, which gives NaN or infinite components.
			double mag = System.Math.Sqrt(C.X * C.X + C.Y * C.Y);
			BC1.X = (-C.Y)/mag;
			BC1.Y = C.X/mag;
			return BC1;
		}
		
		/// <summary>
		/// Stores information for the given Bezier curve
		/// into a SerializationInfo storage.
		/// </summary>
		/// <param name="info">The SerializationInfo storage.</param>
		/// <param name="context">The destination context of the serialized data.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("deg3BezierCP", ctrlPts);
		}
		private void OffsetBezierPortion(LORDERIAPointEx[] P,double t1,double t2,ArrayList offset,double r,double flatness)
		{
			LORDERIAPointEx[] Pc,Pd;
			LORDERIAPointEx BezierPoint;
			double dt = 0.0;
			double t = t1;
			double dt_prior = 0.0;
			// The curve is cut at t1 so that stepping starts at the start of the wanted portion.
			if(t1 != 0)
			{
				LORDERIAUtility.SubdivideBezier(P,out Pc,out Pd,t1);
				P = Pc;
			}
			if(dt <= t2)
			{
				while(t < t2)
				{
					BezierPoint = LORDERIAUtility.BezierCurveFunc(P,dt,3);
					BezierPoint.X += r * GetNormal(P,dt).X;
					BezierPoint.Y += r * GetNormal(P,dt).Y;
					offset.Add(BezierPoint);
					// After every step the curve is cut at the step just taken, so dt is always
					// measured on what is left of the curve.
					LORDERIAUtility.SubdivideBezier(P,out Pc,out Pd,dt);
					P = Pc;
					double div = System.Math.Abs(3 * System.Math.Abs(LORDERIAUtility.TransformToRS(P[2],P).Y) * (1 - r * LORDERIAUtility.TransformToRS(P[2],P).Y / (3 * System.Math.Pow(LORDERIAUtility.TransformToRS(P[1],P).X,2))));
					// The step grows with the flatness tolerance and shrinks with the local
					// bending term. For example, flatness 0.01 and div 4 give dt = 0.1.
					dt = 2 * System.Math.Sqrt(flatness / div);
					dt_prior = t;
					// This moves the absolute parameter t forward by dt of the part that is left.
					t += dt * (1 - t);
				}
			}
			// The end point at t2 is mapped into the parameter of the last cut curve before it is
			// evaluated.
			BezierPoint = LORDERIAUtility.BezierCurveFunc(P,((t2 - dt_prior)/(1 - dt_prior)),3);
			BezierPoint.X += r * GetNormal(P,((t2 - dt_prior) / (1 - dt_prior))).X;
			BezierPoint.Y += r * GetNormal(P,((t2 - dt_prior)/(1 - dt_prior))).Y;
			offset.Add(BezierPoint);
		}

		/// <summary>
		/// Given a specific offset value, retrieves a new set of points
		/// which lie at the given offset from the curve.
		/// </summary>
		/// <param name="r">Offset value.</param>
		/// <param name="flatness">Flatness tolerance.</param>
		/// <param name="scale">Given Scale value</param>
		/// <returns></returns>
		public ArrayList OffsetCurve(double r,double flatness,double scale)
		{
			ArrayList offset = new ArrayList();
			LORDERIAPointEx[] ctrlPoints = this.ControlPoints;
			double t0 = -1,t1 = -1,t10_C1 = 0.0,t10_C2 = 1.0,t11_C2 = 1.0,first_t = 1.0;
			LORDERIAPointEx BezierPoint = ctrlPoints[0];
			double A_C1 = -ctrlPoints[0].X + 3*ctrlPoints[1].X - 3*ctrlPoints[2].X + ctrlPoints[3].X;
			double B_C1 = 3*ctrlPoints[0].X - 6*ctrlPoints[1].X + 3*ctrlPoints[2].X;
			double C_C1 = -3*ctrlPoints[0].X + 3*ctrlPoints[1].X;
			double A_C2 = -ctrlPoints[0].Y + 3*ctrlPoints[1].Y - 3*ctrlPoints[2].Y + ctrlPoints[3].Y;
			double B_C2 = 3 * ctrlPoints[0].Y - 6*ctrlPoints[1].Y + 3*ctrlPoints[2].Y;
			double C_C2 = -3*ctrlPoints[0].Y + 3*ctrlPoints[1].Y;
			if(A_C2 * B_C1 - A_C1 * B_C2 != 0)
			{
				// Same candidate parameters as in GetMonoToneCurves; the one nearer zero is
				// swapped into t0.
				t0 = -(A_C2 * C_C1 - A_C1 * C_C2) / (2 * (A_C2 * B_C1 - A_C1 * B_C2));
				double tempt = ((t0 * t0) - (B_C2 * C_C1 - B_C1 * C_C2) / (3 * (A_C2 * B_C1 - A_C1 * B_C2)));
				tempt = tempt >= 0 ? tempt : -1;
				if(tempt != -1)
				{
					t1 = t0 + System.Math.Sqrt(tempt);
					t0 = t0 - System.Math.Sqrt(tempt);
                    if (System.Math.Abs(t0) > System.Math.Abs(t1))
                    {
                        double tt = t0;
                        t0 = t1;
                        t1 = tt;
                    }
				}
			}
			else if((A_C2 * C_C1 - A_C1 * C_C2) != 0)
			{
				// With no cubic-by-quadratic cross term, the equation is linear and gives one
				// candidate.
				t0 = -(B_C2 * C_C1 - B_C1 * C_C2) / (3 * (A_C2 * C_C1 - A_C1 * C_C2));
			}
			// Rounding keeps candidates that fall on 0 or 1 through noise inside the tests below.
			t0 = System.Math.Round(t0,10);
			t1 = System.Math.Round(t1,10);
			if(t0 >= 0 && t0 <= 1)
			{
				// The window around a candidate is the cube root of flatness over the end point's
				// Y in the local frame, scaled to the remaining parameter range.
				double alpha = flatness / LORDERIAUtility.TransformToRS(ctrlPoints[3],ctrlPoints).Y;
				double delta_t10_C1 = System.Math.Pow(System.Math.Abs(alpha),1.0 / 3);
				t10_C1 = t0 - delta_t10_C1 * (1 - t0);
				first_t = t0 + delta_t10_C1 * (1 - t0);
			}
			if(t1 >= 0 && t1 <= 1)
			{
				double beta = flatness / LORDERIAUtility.TransformToRS(ctrlPoints[3],ctrlPoints).Y;
				double delta_t10_C2 = System.Math.Pow(System.Math.Abs(beta),1.0 / 3);
				t10_C2 = t1 - delta_t10_C2 * (1 - t1);
				t11_C2 = t1 + delta_t10_C2 * (1 - t1);
			}
			double prev_t = 0.0;

			// The branches visit the windows in parameter order. Inside each window only single
			// points are emitted, and between windows the curve is sampled with flatness-driven
			// steps.
			if(t10_C1 < t10_C2)
			{
				if(t10_C1 > 0 && t10_C1 <= 1)
				{
					OffsetBezierPortion(ctrlPoints,0.0,t10_C1,offset,r,flatness);
					prev_t = t10_C1;
					if(first_t < 1)
					{
						BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,first_t,3);
						BezierPoint.X += r * GetNormal(ctrlPoints,first_t).X;
						BezierPoint.Y += r *GetNormal(ctrlPoints,first_t).Y;
						offset.Add(BezierPoint);
						prev_t = first_t;
						if(t10_C2 < 1)
						{
							if(t10_C2 > prev_t)
							{
								OffsetBezierPortion(ctrlPoints,prev_t,t10_C2,offset,r,flatness);
								prev_t = t10_C2;
								if(t11_C2 < 1)
								{
									BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,t11_C2,3);
									BezierPoint.X += r * GetNormal(ctrlPoints,t11_C2).X;
									BezierPoint.Y += r * GetNormal(ctrlPoints,t11_C2).Y;
									offset.Add(BezierPoint);
									prev_t = t11_C2;
								}
							}
							else
							{
								if((prev_t < t11_C2) && (t11_C2 < 1))
								{
									BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,t11_C2,3);
									BezierPoint.X += r * GetNormal(ctrlPoints,t11_C2).X;
									BezierPoint.Y += r * GetNormal(ctrlPoints,t11_C2).Y;
									offset.Add(BezierPoint);
									prev_t = t11_C2;
								}
							}
						}
					}
					else
					{
						BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,1.0,3);
						BezierPoint.X += r * GetNormal(ctrlPoints,1.0).X;
						BezierPoint.Y += r *GetNormal(ctrlPoints,1.0).Y;
						offset.Add(BezierPoint);
						prev_t = 1.0;
					}
				}
				else
				{
					if((first_t > 0) && (first_t < 1))
					{
						BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,0.0,3);
						BezierPoint.X += r * GetNormal(ctrlPoints,0.0).X;
						BezierPoint.Y += r * GetNormal(ctrlPoints,0.0).Y;
						offset.Add(BezierPoint);
						BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,first_t,3);
						BezierPoint.X += r * GetNormal(ctrlPoints,first_t).X;
						BezierPoint.Y += r * GetNormal(ctrlPoints,first_t).Y;
						offset.Add(BezierPoint);
						prev_t = first_t;
					}
					// The second window is then stepped over as in the branch above.
					if((t10_C2 < 1) && (prev_t < t11_C2))
					{
						if(t10_C2 > prev_t)
						{
							OffsetBezierPortion(ctrlPoints,prev_t,t10_C2,offset,r,flatness);
						}
						prev_t = (t11_C2 < 1) ? t11_C2 : 1.0;
						BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,prev_t,3);
						BezierPoint.X += r * GetNormal(ctrlPoints,prev_t).X;
						BezierPoint.Y += r * GetNormal(ctrlPoints,prev_t).Y;
						offset.Add(BezierPoint);
					}
				}
				if(prev_t < 1)
				{
					OffsetBezierPortion(ctrlPoints,prev_t,1.0,offset,r,flatness);
					prev_t = 1;
				}
				return offset;
			}
			else if(t10_C2 < t10_C1)
			{
				if(t11_C2 > first_t)
				{
					if(t11_C2 < 1)
					{
						BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,t11_C2,3);
						BezierPoint.X += r * GetNormal(ctrlPoints,t11_C2).X;
						BezierPoint.Y += r * GetNormal(ctrlPoints,t11_C2).Y;
						offset.Add(BezierPoint);
						prev_t = t11_C2;
						if(prev_t < 1)
						{
							OffsetBezierPortion(ctrlPoints,prev_t,1.0,offset,r,flatness);
							prev_t = 1;
						}
						return offset;
					}
					else
					{
						BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,1.0,3);
						BezierPoint.X += r * GetNormal(ctrlPoints,1.0).X;
						BezierPoint.Y += r * GetNormal(ctrlPoints,1.0).Y;
						offset.Add(BezierPoint);
						prev_t = 1.0;
						return offset;
					}
				}
				else if(first_t < 1)
				{
					BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,first_t,3);
					BezierPoint.X += r * GetNormal(ctrlPoints,first_t).X;
					BezierPoint.Y += r * GetNormal(ctrlPoints,first_t).Y;
					offset.Add(BezierPoint);
					prev_t = first_t;
					if(prev_t < 1)
					{
						OffsetBezierPortion(ctrlPoints,prev_t,1.0,offset,r,flatness);
						prev_t = 1;
					}
					return offset;
				}
				else
				{
					BezierPoint = LORDERIAUtility.BezierCurveFunc(ctrlPoints,1.0,3);
					BezierPoint.X += r * GetNormal(ctrlPoints,1.0).X;
					BezierPoint.Y += r * GetNormal(ctrlPoints,1.0).Y;
					offset.Add(BezierPoint);
					prev_t = 1.0;
					return offset;
				}
			}
			else
			{
				// If neither candidate lies in 0..1, both window starts keep their defaults and
				// the whole curve is sampled in one pass.
				if(prev_t < 1)
				{
					OffsetBezierPortion(ctrlPoints,prev_t,1.0,offset,r,flatness);
					prev_t = 1;
				}
				return offset;
			}
		}
        
		/// <summary>
		/// This function is used for creating a new angel
		/// for this entity's control points.
		/// </summary>
		/// <param name="Angle">The Given angle.</param>
		public override void SetNewAngle(double Angle)
		{
			// Each control point is moved by its own method, so the curve shape follows the
			// points.
			foreach (LORDERIAPointEx ctrlPoint in ctrlPts)
			{
				ctrlPoint.SetNewAngle(Angle);
			}
		}

		/// <summary>
		/// This function is used for creating a new position values
		/// for this entity's control points.
		/// </summary>
		/// <param name="BasePos">Base positon for inserting this entity.</param>
		/// <param name="InsertPos">The Destination position for inseting this entity.</param>
		public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
			foreach (LORDERIAPointEx ctrlPoint in ctrlPts)
			{
				ctrlPoint.SetNewPos(BasePos, InsertPos);
			}
		}
		
	    /// <summary>
	    /// This function is used for creating a new Scaling value for this entity's control points.
	    /// </summary>
	    /// <param name="ScaleFacX">The horizontal Scaling value to be used.</param>
	    /// <param name="ScaleFacY">The vertical Scaling value to be used.</param>
		public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
			foreach (LORDERIAPointEx ctrlPoint in ctrlPts)
			{
				ctrlPoint.SetNewScaleFac(ScaleFacX, ScaleFacY);
			}
		}

		/// <summary>
		/// Gets or sets the control points of a bezier curve.
		/// </summary>
		public LORDERIAPointEx[] ControlPoints
		{
			get
			{
				return this.ctrlPts;
			}
            set 
            {
                this.ctrlPts = value;
            }
		}
	}
}
