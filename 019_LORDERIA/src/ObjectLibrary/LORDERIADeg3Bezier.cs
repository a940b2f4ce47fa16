using System;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Bezier curve in 2D space of degree 3.
	/// </summary>
	[Serializable]
	public class LORDERIADeg3Bezier:LORDERIAEntity
	{
		#region Fields
		LORDERIAPointEx[] ctrlPts;	//Array of 4 control points.
		#endregion

		#region Properties
		/// <summary>
		/// Property that gets or sets ControlPoints for the bezier curve
		/// </summary>
		public LORDERIAPointEx[] ControlPoints
		{
			get{return ctrlPts;}
			set{ctrlPts = value;}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor which takes in an array of control points and define the curve.
		/// </summary>
		/// <param name="controlPts">Array of control points</param>
		public LORDERIADeg3Bezier(LORDERIAPointEx[] controlPts)
		{
			entityType = EN_EntityType.DEG3BEZIER;
			// The array takes the length of the input but the loop always copies exactly four
			// points, so the input needs at least four points and an array of length below four
			// throws.
			ctrlPts = new LORDERIAPointEx[controlPts.Length];
			for (int i = 0;  i < 4; i++)
			{
				// Each point is copied into a new object so that later edits to the caller's
				// points do not move this curve.
				ctrlPts[i] = new LORDERIAPointEx();
				ctrlPts[i].X = controlPts[i].X;
				ctrlPts[i].Y = controlPts[i].Y;
				ctrlPts[i].W = controlPts[i].W;
			}
		}

		/// <summary>
		/// Default constructor for bezier
		/// </summary>
		public LORDERIADeg3Bezier()
		{
			entityType = EN_EntityType.DEG3BEZIER;
			
			// initialize 4 control points			
			ctrlPts =new LORDERIAPointEx[4];
			for(int i=0; i<4; i++)
				ctrlPts[i] =new LORDERIAPointEx();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Set the new position of the curve.
		/// </summary>
		/// <param name="BasePos">Base Position.</param>
		/// <param name="InsertPos">Reference Position.</param>
		public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
			foreach(LORDERIAPointEx pt in ctrlPts)
				pt.SetNewPos(BasePos, InsertPos);
		}

		/// <summary>
		/// Scale the curve by specified X and Y scaling factors.
		/// </summary>
		/// <param name="ScaleFacX">X-scaling factor</param>
		/// <param name="ScaleFacY">Y-scaling factor</param>
		public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
			foreach(LORDERIAPointEx pt in ctrlPts)
				pt.SetNewScaleFac(ScaleFacX,ScaleFacY);
		}

		/// <summary>
		/// Rotate the point by angle theta
		/// </summary>
		/// <param name="Angle">Angle of rotation</param>
		public override void SetNewAngle(double Angle)
		{
			foreach(LORDERIAPointEx pt in ctrlPts)
				pt.SetNewAngle(Angle);
		}

        /// <summary>
		/// Offsets the curve by certain radius.
		/// </summary>
		/// <param name="r">radius of offset</param>
		/// <param name="flatness">flatness</param>
		/// <param name="scale">scaling factor.</param>
        /// <returns>Offset Curve</returns>
		public ArrayList OffsetCurve(double r, double flatness, double scale)
		{
			ArrayList offset =new ArrayList();	//store offset points in Arraylist
			LORDERIAPointEx[] P = ctrlPts;
			double t1 = -1.0, t2 = -1.0;
			double t1L=0, t1R=1, t2L=1, t2R=1, t3L=1, t3R=1;
			double tOld = 0;
			
			//Offset Discontinuities Alogrithm
			//Offsetting Parametric Bezier Curves	Schneider (p.77)

			LORDERIAPointEx pOld = P[0];

			// These are the power-basis coefficients of x(t): px4 for t^3, px3 for t^2, px2 for t;
			// the y coefficients below follow the same pattern.
			double px4 = (-P[0].X + 3*P[1].X - 3*P[2].X + P[3].X);
			double px3 = (3*P[0].X - 6*P[1].X + 3*P[2].X);
			double px2 = (-3*P[0].X + 3*P[1].X);

			double py4 = (-P[0].Y + 3*P[1].Y - 3*P[2].Y + P[3].Y);
			double py3 = (3*P[0].Y - 6*P[1].Y + 3*P[2].Y);
			double py2 = (-3*P[0].Y + 3*P[1].Y);

			//quadratic equation of solving t1 and t2.
			if (py4*px3-px4*py3 != 0.0)
			{
				// t1 and t2 are roots of a quadratic built from cross products of the
				// coefficients; a negative discriminant leaves both at -1, which the range checks
				// below then reject.
				double a = (-(py4*px2 - px4*py2))/(2*(py4*px3-px4*py3));
				double b = ((a*a - (py3*px2 - px3*py2)/(3*(py4*px3-px4*py3))) >= 0.0)?a*a - (py3*px2 - px3*py2)/(3*(py4*px3-px4*py3)):-1.0;
				if (b != -1.0)
				{
					t1 = a - Math.Sqrt(b);
					t2 = a + Math.Sqrt(b);
					// After the swap t1 is the root nearer zero in absolute value, so the t1 and
					// t2 expansions below refer to that ordering.
					if (Math.Abs(t1) > Math.Abs(t2))
					{
						double temp = t1;
						t1 = t2;
						t2 = temp;
					}
				}
			}
			else
			{
				if (py4*px2-px4*py2 != 0.0)
				{
					// When the leading term vanishes the equation is linear and gives only t1; t2
					// stays -1.
					t1 = -(py3*px2 - px3*py2)/(3*(py4*px2-px4*py2));
				}
			}
			// Rounding to 10 places keeps roots that sit just outside 0 or 1 from rounding error
			// inside the [0,1] checks.
			t1 = Math.Round(t1,10);
			t2 = Math.Round(t2,10);
			if ((t1 >= 0.0)&&(t1 <= 1.0))
			{
				//find the expansion of t1
				double P1RS = flatness / LORDERIAUtility.TransformToRS(P[3],P).Y;
				// The interval around each root is widened by the cube root of flatness over the
				// end point's RS-frame Y, scaled by (1-t); a flatness of 0.001 gives a factor of
				// 0.1.
				double t1offset = Math.Pow(Math.Abs(P1RS),1.0/3.0);
				t1L = t1 - t1offset*(1-t1);
				t1R = t1 + t1offset*(1-t1);
			}
			if ((t2 >= 0.0) && (t2 <= 1.0))
			{
				//find the realted for t2
				double P1RS = flatness / LORDERIAUtility.TransformToRS(P[3],P).Y;
				double t1offset = Math.Pow(Math.Abs(P1RS),1.0/3.0);
				t2L = t2 - t1offset*(1-t2);
				t2R = t2 + t1offset*(1-t2);
			}
			//need to cal expansion
			if (t1L < t2L)
			{
                if ((t1L > 0) && (t1L <= 1))
                {
                   OffsetBezierPortion(P,0.0,t1L,offset, r, flatness);
                    if (t1R < 1.0)
                    {
                        // Past the expanded interval a single offset point at t1R is added instead
                        // of sampling across the interval.
                        pOld = LORDERIAUtility.BezierCurveFunc(P, t1R, 3);
                        pOld.X += r*GetNormal(P,t1R).X;
                        pOld.Y += r*GetNormal(P,t1R).Y;
                        offset.Add(pOld);
                        tOld = t1R;    

                        if (t2L < 1.0)
                        {
                            if (t2L > tOld)
                            {
                                OffsetBezierPortion(P, tOld, t2L, offset, r, flatness);
                                tOld = t2L;

                                if (t2R < 1.0)
                                {
                                    pOld = LORDERIAUtility.BezierCurveFunc(P, t2R, 3);
                                    pOld.X += r*GetNormal(P,t2R).X;
                                    pOld.Y += r*GetNormal(P,t2R).Y;
                                    offset.Add(pOld);
                                    tOld = t2R;
                                                                  
                                }
                            }
                            else
                            {
                                if ((tOld < t2R) && (t2R < 1))
                                {
                                    pOld = LORDERIAUtility.BezierCurveFunc(P, t2R, 3);
                                    pOld.X += r*GetNormal(P,t2R).X;
                                    pOld.Y += r*GetNormal(P,t2R).Y;
                                    offset.Add(pOld);
                                    tOld = t2R;
                                             
                                }
                            }
                        }
                    }
                    else
                    {
                        pOld = LORDERIAUtility.BezierCurveFunc(P, 1, 3);
                        pOld.X += r*GetNormal(P,1).X;
                        pOld.Y += r*GetNormal(P,1).Y;
                        offset.Add(pOld);
                        tOld = 1.0;
                    }
                }
                else
                {
                   if ((t1R > 0) && (t1R < 1))
                  	{
                        pOld = LORDERIAUtility.BezierCurveFunc(P, 0.0, 3);
                        pOld.X += r*GetNormal(P,0.0).X;
                        pOld.Y += r*GetNormal(P,0.0).Y;
                        offset.Add(pOld);
                        pOld = LORDERIAUtility.BezierCurveFunc(P, t1R, 3);
                        pOld.X += r*GetNormal(P,t1R).X;
                        pOld.Y += r*GetNormal(P,t1R).Y;
                        offset.Add(pOld);
                        tOld = t1R;

                    }
                    if ((t2L < 1.0) && (tOld < t2R))
                    {
                        if (t2L > tOld)
                        {
                            OffsetBezierPortion(P, tOld, t2L, offset, r, flatness);
                        }
                        if (t2R < 1.0)
                        {
                            pOld = LORDERIAUtility.BezierCurveFunc(P, t2R, 3);
                            pOld.X += r*GetNormal(P,t2R).X;
                            pOld.Y += r*GetNormal(P,t2R).Y;
                            offset.Add(pOld);
                            tOld = t2R;
                        }
                        else
                        {
                            pOld = LORDERIAUtility.BezierCurveFunc(P, 1, 3);
                            pOld.X += r*GetNormal(P,1).X;
                            pOld.Y += r*GetNormal(P,1).Y;
                            offset.Add(pOld);
                            tOld = 1.0;
                        }
                    }
				}
                // The remaining part from tOld to 1 is always sampled last, so the points in the
                // list run in increasing t.
                if (tOld < 1.0)
                {

                    OffsetBezierPortion(P,tOld,1,offset, r, flatness);
                }
				
			}
			else
			{
				if (t2L < t1L)
				{
					if (t2R > t1R)
					{
						if (t2R < 1.0)
						{
							pOld = LORDERIAUtility.BezierCurveFunc(P, t2R, 3);
							pOld.X += r*GetNormal(P,t2R).X;
							pOld.Y += r*GetNormal(P,t2R).Y;
							offset.Add(pOld);
							tOld = t2R;
							if (tOld < 1)
							{
                                OffsetBezierPortion(P,tOld,1,offset, r, flatness);
							}
						}
						else
						{
							pOld = LORDERIAUtility.BezierCurveFunc(P, 1, 3);
							pOld.X += r*GetNormal(P,1).X;
							pOld.Y += r*GetNormal(P,1).Y;
							offset.Add(pOld);
						}
					}
					else
					{
						if (t1R < 1.0)
						{
							pOld = LORDERIAUtility.BezierCurveFunc(P, t1R, 3);
							pOld.X += r*GetNormal(P,t1R).X;
							pOld.Y += r*GetNormal(P,t1R).Y;
							offset.Add(pOld);
							tOld = t1R;
							if (tOld < 1)
							{
                                OffsetBezierPortion(P,tOld,1,offset, r, flatness);
							}
						}
						else
						{
							pOld = LORDERIAUtility.BezierCurveFunc(P, 1, 3);
							pOld.X += r*GetNormal(P,1).X;
							pOld.Y += r*GetNormal(P,1).Y;
							offset.Add(pOld);
						}
					}
				}
                else
                {
                    if (tOld < 1)
                    {
                        OffsetBezierPortion(P,tOld,1,offset, r, flatness);
                    }
                }
                
				
			}
			return offset;
		}//end OffsetCurve	
		
		/// <summary>
		/// Finds the offset points of a portion of the curve.
		/// </summary>
		/// <param name="P">Point Curve.</param>
		/// <param name="t1">Parameter t1</param>
		/// <param name="t2">Parameter t2</param>
		/// <param name="offset">ArrayList of offsets.</param>
		/// <param name="r">Radius of the offset</param>
		/// <param name="flatness">Flatness</param>
		private void OffsetBezierPortion(LORDERIAPointEx[] P, double t1, double t2, ArrayList offset, double r, double flatness)
		{	
			// deltaT = 2*sqr(flatness/tan))
			double deltaT = 0;
			//Find t, point on the curve			
			double t = t1;
			// tOld stays 0 if the loop never runs, and the final point then uses t2 directly as
			// its parameter.
			double tOld =0;
			LORDERIAPointEx[] tt1, tt2;

            LORDERIAPointEx pp;
		
			// if t1 is not 0, then we need to subdivide the curve to begin with t1 		
			if (t1 != 0.0)
			{
				// The curve is cut at t1 and P keeps the first piece tt1, so later parameters
				// refer to that piece and not to the full curve.
				LORDERIAUtility.SubdivideBezier(P, out tt1, out tt2, t1);
				P = tt1;			
			}	
						
			// if deltaT <= t2, we need to subdivide to find the next point
			if (deltaT <= t2)
			{
				while (t < t2)
				{
					// Find the point on the bezier curve, at parameter T and add to the offset list		
					pp = LORDERIAUtility.BezierCurveFunc(P,deltaT,3);
					pp.X = pp.X + r*GetNormal(P,deltaT).X;
					pp.Y = pp.Y + r*GetNormal(P,deltaT).Y;
					offset.Add(pp);

					// Need to determine the increment of the next point and break it down into deltaT
					LORDERIAUtility.SubdivideBezier(P, out tt1, out tt2, deltaT);
					P = tt1;
					// U estimates how fast the offset turns from the curve in its local RS frame;
					// deltaT = 2*sqrt(flatness/U) keeps each chord within the flatness, so
					// flatness 0.01 with U 4 gives a step of 0.1.
					double U = Math.Abs(3*Math.Abs(LORDERIAUtility.TransformToRS(P[2],P).Y)*(1-r*(LORDERIAUtility.TransformToRS(P[2],P).Y)/(3*Math.Pow(LORDERIAUtility.TransformToRS(P[1],P).X,2.0))));
					deltaT = 2*Math.Sqrt(flatness/U);
					tOld = t;
					// The step is scaled by (1-t) because each subdivision maps the remaining
					// interval onto [0,1].
					t += deltaT*(1-t);		
				}
			}

			//For the last point on the curve, use t instead of deltaT = 1.
			//to find the point
			pp = LORDERIAUtility.BezierCurveFunc(P,(t2-tOld)/(1-tOld), 3);
			pp.X = pp.X + r*GetNormal(P,(t2-tOld)/(1-tOld)).X;
			pp.Y = pp.Y + r*GetNormal(P,(t2-tOld)/(1-tOld)).Y;
			offset.Add(pp);			
		}

		/// <summary>
		/// Finds the normal of the curve.
		/// </summary>
		/// <param name="P">Point Control</param>
		/// <param name="t">Parameter t</param>
		/// <returns>Normal</returns>
		private LORDERIAPointEx GetNormal(LORDERIAPointEx[] P, double t)
		{
			LORDERIAPointEx[] Q = new LORDERIAPointEx[3];
			Q[0] = new LORDERIAPointEx();
			Q[1] = new LORDERIAPointEx();
			Q[2] = new LORDERIAPointEx();

			//find the quadratic bezier of the bezier point control point set
			if ((P[0].X -P[1].X==0.0)&&(P[0].Y-P[1].Y==0.0))
			{
				Q[0].X = 3*(P[2].X - P[0].X);
				Q[0].Y = 3*(P[2].Y - P[0].Y);
			}
			else
			{
				Q[0].X = 3*(P[1].X - P[0].X);
				Q[0].Y = 3*(P[1].Y - P[0].Y);
			}
			Q[1].X = 3*(P[2].X - P[1].X);
			Q[1].Y = 3*(P[2].Y - P[1].Y);
			if ((P[3].X - P[2].X==0.0) && (P[3].Y - P[2].Y==0.0))
			{
				Q[2].X = Q[1].X;
				Q[2].Y = Q[1].Y;
			}
			else
			{
				Q[2].X = 3*(P[3].X - P[2].X);
				Q[2].Y = 3*(P[3].Y - P[2].Y);
			}

			LORDERIAPointEx normal = new LORDERIAPointEx();
			LORDERIAPointEx q = LORDERIAUtility.BezierCurveFunc(Q,t, 2);
			// mag is zero only if the derivative vanishes at t, which yields NaN normal
			// components.
			double mag = Math.Sqrt(q.X*q.X + q.Y*q.Y);
			// Rotating the tangent by +90 degrees gives the left-hand normal, so a positive offset
			// radius shifts the curve to its left.
			normal.X = -q.Y/mag;
			normal.Y = q.X/mag;
			return normal;
		}

		/// <summary>
		/// Gets Monotone curves.
		/// </summary>
		/// <param name="bezList">List of monotone bezier curce</param>
		/// <param name="scale">Scaling factor.</param>
		public void GetMonoToneCurves(ArrayList bezList,double scale)
		{
            ArrayList tList = new ArrayList();		
				
			// solving quadratic equation.
            double px3 = -ctrlPts[0].X + 3 * ctrlPts[1].X - 3 * ctrlPts[2].X + ctrlPts[3].X;
            double px2 = 3 * ctrlPts[0].X - 6 * ctrlPts[1].X + 3 * ctrlPts[2].X;
            double px1 = -3 * ctrlPts[0].X + 3 * ctrlPts[1].X;
            double py3 = -ctrlPts[0].Y + 3 * ctrlPts[1].Y - 3 * ctrlPts[2].Y + ctrlPts[3].Y;
            double py2 = 3 * ctrlPts[0].Y - 6 * ctrlPts[1].Y + 3 * ctrlPts[2].Y;
            double py1 = -3 * ctrlPts[0].Y + 3 * ctrlPts[1].Y;

            //quadratic equation of solving t1 and t2.
            if (py3 * px2 - px3 * py2 != 0.0)
            {
                double a = -(py3 * px1 - px3 * py1) / (2 * (py3 * px2 - px3 * py2));
                double b = ((a * a - (py2 * px1 - px2 * py1) / (3 * (py3 * px2 - px3 * py2))) >= 0.0) ? a * a - (py2 * px1 - px2 * py1) / (3 * (py3 * px2 - px3 * py2)) : -1.0;
                if (b != -1.0)
                {
                    double t1 = a - Math.Sqrt(b);
                    // Only roots strictly inside (0,1) after rounding are kept, so splitting never
                    // produces a zero-length piece at either end.
                    if ((Math.Round(t1, 10) > 0) & (Math.Round(t1, 10) < 1))
                    {
                        tList.Add(t1);
                    }
                    double t2 = a + Math.Sqrt(b);
                    if ((Math.Round(t2, 10) > 0) & (Math.Round(t2, 10) < 1))
                    {
                        tList.Add(t2);
                    }

                }
            }

            double[] tArr;

			LORDERIAPointEx[] temp1 = ctrlPts;
			LORDERIAPointEx[] temp2 = ctrlPts;
			LORDERIADeg3Bezier cur = this;

			// if t of curve lies between 0 < t < 1, then we need to subdivide
			// the curve in order to create monoton curves
			
			if (tList.Count != 0)
			{
				tArr = new double[tList.Count];
				tList.CopyTo(tArr);
				double tOld = 0;
				LORDERIAPointEx[] t1 = null;
				// Roots are sorted because each split is made on what remains after the previous
				// one.
				Array.Sort(tArr);
				
				for (int i = 0; i < tArr.Length; i++)
				{
					temp1 = temp2 = cur.ControlPoints;
					double newT = tArr[i];
					// The global root is mapped to the parameter of the remaining piece, which
					// starts at the previous root tOld.
					LORDERIAUtility.SubdivideBezier(temp1, out temp2, out t1, (newT - tOld)/(1 - tOld));
					tOld = newT;
					LORDERIADeg3Bezier bez1 = new LORDERIADeg3Bezier(t1);
					bezList.Add(bez1);
					LORDERIADeg3Bezier bez2 = new LORDERIADeg3Bezier(temp2);
					cur = bez2;
				}
				
				// The part after the last split is added last, giving tList.Count+1 pieces in the
				// list.
				LORDERIADeg3Bezier bez3 = new LORDERIADeg3Bezier(temp2);
				bezList.Add(bez3);
			}
			else
			{
				// With no interior extremum the curve is already monotone and this instance
				// itself, not a copy, is added to the list.
				bezList.Add(this);
			}
			
		}
        
		#region proximity
		#region ADDProximityPoint
		/// <summary>
		/// Utility function to add offset data points of proximity, to the 
		/// array of proximities
		/// </summary>
		/// <param name="proximityList">Proximity List</param>
		/// <returns>Array List of Proximity points.</returns>
		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			// Only the two end points count as proximity points; inner control points are not on
			// the curve.
			proximityList.Add(ctrlPts[0]);
			proximityList.Add(ctrlPts[ctrlPts.Length-1]);
			return proximityList;
		}
		#endregion
		#endregion

		#region Clone
		/// <summary>
		/// Performs clone.
		/// </summary>
		/// <returns>LORDERIADeg3Bezier</returns>
		public override object Clone()
		{
		    LORDERIAPointEx[] controlPts = new LORDERIAPointEx[ctrlPts.Length];
		    for(int i=0; i< ctrlPts.Length; i++)
		    {
		        controlPts[i]	 = new LORDERIAPointEx(); 	
		        controlPts[i].X = ctrlPts[i].X;
		        controlPts[i].Y = ctrlPts[i].Y;
		        controlPts[i].W = ctrlPts[i].W;
		    }
		
		    // The constructor copies the points again, so the clone shares no point objects with
		    // this curve.
		    LORDERIADeg3Bezier clonedObject = new LORDERIADeg3Bezier(controlPts);
		    CopyEntityFields(clonedObject);
		    return clonedObject;
		}
		#endregion

		#region Find Extents
		/// <summary>
		/// Computes extents of the curve if data is valid.
		/// </summary>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt,	
										 LORDERIAPointEx entityUpperRightPt)
		{
			int numOfPt = ctrlPts.Length;

			double x0 = ctrlPts[0].X;
			double x1 = ctrlPts[1].X;
			double x2 = ctrlPts[2].X;
			double x3 = ctrlPts[3].X; 

			double y0 = ctrlPts[0].Y;
			double y1 = ctrlPts[1].Y;
			double y2 = ctrlPts[2].Y;
			double y3 = ctrlPts[3].Y;

			// find all candidates for minimum and maximum

			// calculate coefficients of first derivative of x and y

			double Dx1 = 3.0*(x1-x0); 
			double Dx2 = 3.0*(x2-x1)-Dx1;
			double Dx3 = x3-x0-Dx1-Dx2;

			double Dy1 = 3.0*(y1-y0);
			double Dy2 = 3.0*(y2-y1)-Dy1;
			double Dy3 = y3-y0-Dy1-Dy2;

			// calculate roots of first derivative = 0			
			
			double PY3 = 3.0*Dy3;
			double PY2 = 2.0*Dy2;
			double PY1 = Dy1;

			// These are the roots of dy/dt; when PY3 is zero the root of the linear equation is
			// used, and a negative discriminant gives NaN, which the range checks below discard.
			double RY1 = (PY3 != 0.0) ? (-(PY2)+Math.Sqrt((PY2)*(PY2)-(4*PY3*PY1)))/(2*PY3) : -PY1/PY2;
			double RY2 = (PY3 != 0.0) ? (-(PY2)-Math.Sqrt((PY2)*(PY2)-(4*PY3*PY1)))/(2*PY3) : -PY1/PY2;

			double PX3 = 3*Dx3;
			double PX2 = 2*Dx2;
			double PX1 = Dx1;
			double RX1 = (PX3 != 0.0) ? (-PX2+Math.Sqrt((PX2)*(PX2)-(4*PX3*PX1)))/(2*PX3) : -PX1/PX2;
			double RX2 = (PX3 != 0.0) ? (-PX2-Math.Sqrt((PX2)*(PX2)-(4*PX3*PX1)))/(2*PX3) : -PX1/PX2;

			//now init the data
			if (numOfPt > 0)
			{
				// The extents start at opposite infinities so the first end point always replaces
				// them.
				entityLowerLeftPt.X = Double.PositiveInfinity;
				entityLowerLeftPt.Y = Double.PositiveInfinity;

				entityUpperRightPt.X = Double.NegativeInfinity;
				entityUpperRightPt.Y = Double.NegativeInfinity;

				// check start and endpoint (they will be either minimum or maximum).
				if (ctrlPts[0].X<entityLowerLeftPt.X)
					entityLowerLeftPt.X = ctrlPts[0].X;

				if (ctrlPts[3].X<entityLowerLeftPt.X)
					entityLowerLeftPt.X = ctrlPts[3].X;

				if (ctrlPts[0].Y<entityLowerLeftPt.Y)
					entityLowerLeftPt.Y = ctrlPts[0].Y;

				if (ctrlPts[3].Y<entityLowerLeftPt.Y)
					entityLowerLeftPt.Y = ctrlPts[3].Y;

				if (ctrlPts[0].X>entityUpperRightPt.X)
					entityUpperRightPt.X = ctrlPts[0].X;

				if (ctrlPts[3].X>entityUpperRightPt.X)
					entityUpperRightPt.X = ctrlPts[3].X;

				if (ctrlPts[0].Y>entityUpperRightPt.Y)
					entityUpperRightPt.Y = ctrlPts[0].Y;

				if (ctrlPts[3].Y>entityUpperRightPt.Y)
					entityUpperRightPt.Y = ctrlPts[3].Y;

				// for the roots, if they in range [0.0:1.0] calculate
				// value of curve at that value, and consider in
				// maximum / minimum calculation.

				if (0.0<=RY1 && RY1<=1.0)
				{
					double Py1 = (Dy3*RY1*RY1*RY1)+(Dy2*RY1*RY1)+Dy1*RY1+y0;
					if (Py1<entityLowerLeftPt.Y)
						entityLowerLeftPt.Y = Py1;
					if (Py1>entityUpperRightPt.Y)
						entityUpperRightPt.Y = Py1;
				}


				if (0.0<=RY2 && RY2<=1.0)
				{
					double Py2 = (Dy3*RY2*RY2*RY2)+(Dy2*RY2*RY2)+Dy1*RY2+y0;
					if (Py2<entityLowerLeftPt.Y)
						entityLowerLeftPt.Y = Py2;
					if (Py2>entityUpperRightPt.Y)
						entityUpperRightPt.Y = Py2;
				}

				if (0.0<=RX1 && RX1<=1.0)
				{
										
					double Px1 = (Dx3*RX1*RX1*RX1)+(Dx2*RX1*RX1)+Dx1*RX1+x0;
					if (Px1<entityLowerLeftPt.X)
						entityLowerLeftPt.X = Px1;
					if (Px1>entityUpperRightPt.X)
						entityUpperRightPt.X = Px1;
				}
				if (0.0<=RX2 && RX2<=1.0)
				{
					double Px2 = (Dx3*RX2*RX2*RX2)+(Dx2*RX2*RX2)+Dx1*RX2+x0;
					if (Px2<entityLowerLeftPt.X)
						entityLowerLeftPt.X = Px2;
					if (Px2>entityUpperRightPt.X)
						entityUpperRightPt.X = Px2;
				}
				// True is always returned, since the earlier indexing already requires four
				// points.
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region Serializable
		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object for the Bezier curve.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			// The whole control point array is stored under one key, so each point type must
			// itself be serializable.
			info.AddValue("deg3BezierCP", this.ctrlPts);
		}

		/// <summary>
		/// The special constructor is used to deserialize the Bezier curve.
		/// </summary>
		protected LORDERIADeg3Bezier(SerializationInfo info, StreamingContext context)
			:base(info,context)
		{
			// When the version check fails the control points stay null and later use of this
			// curve throws.
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.ctrlPts = (LORDERIAPointEx[])info.GetValue("deg3BezierCP", typeof(LORDERIAPointEx[])); 
			}
		}
		#endregion
		#endregion
	}
}
