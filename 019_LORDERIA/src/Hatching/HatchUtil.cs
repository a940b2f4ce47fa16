/*
 * Finds the lowest and highest Y reached by drawing entities (lines, circles, arcs, elliptical
 * arcs, splines and cubic Beziers), and fetches hatch pattern lists. getYMin and getYMax switch on
 * EntityType and pass each entity to a shape-specific routine. The spline routines split the curve
 * into Beziers and send each piece back through the dispatcher. The arc and ellipse routines take
 * the Y at both ends of the sweep, plus any turning angle that falls inside it. The pattern
 * getters either return a fresh list when the static default flag is set, or run a dialog value
 * getter.
 */
using System;
using System.Collections;
using LORDERIA.ObjectLibrary;
using LORDERIA.ObjectLibrary.Dialog;

namespace LORDERIA.Hatching
{
	public class HatchUtil
	{
		/// <summary>
		/// Static, so one setting applies to every caller in the process; when true, all three
		/// pattern getters skip creating a dialog value getter.
		/// </summary>
		private static bool useDefaultHatchPatterns = false;

		public static bool UseDefaultHatchPatterns
		{
			set
			{
				useDefaultHatchPatterns = value;
			}
			get
			{
				return useDefaultHatchPatterns;
			}
		}

		/// <summary>
		/// Any type without a case, including ELLIPSE, leaves the result at 0.
		/// </summary>
		public static double getYMin(LORDERIAEntity ety)
		{
			double yMin = 0;

			switch(ety.EntityType)
			{
				case EN_EntityType.LINE:
					LORDERIALine line = (LORDERIALine)ety;
					yMin = getYMinLine(line);
					break;
				case EN_EntityType.CIRCLE:
					LORDERIACircle circ = (LORDERIACircle)ety;
					yMin = getYMinCircle(circ);
					break;
				case EN_EntityType.ARC:
					LORDERIAArc arc = (LORDERIAArc)ety;
					yMin = getYMinArc(arc);
					break;
				case EN_EntityType.ELLIPSE:
					break;
				case EN_EntityType.ELLIPTICALARC:
					LORDERIAEllipse ellipse = (LORDERIAEllipse)ety;
					yMin = getYMinEllipse(ellipse);
					break;
				case EN_EntityType.SPLINE:
                    LORDERIASpline spline = (LORDERIASpline)ety;
					yMin = getYMinSpline(spline);
					break;
				case EN_EntityType.DEG3BEZIER:
					LORDERIADeg3Bezier bez = (LORDERIADeg3Bezier)ety;
					yMin = getYMinBezier(bez);
					break;
			}

			return yMin;
		}
			
		/// <summary>
		/// The Y offsets at the two ends are compared with the circle's bottom (angle 3π/2), which
		/// counts only if the sweep reaches it; the smallest offset is added to the centre Y.
		/// </summary>
		public static double getYMinArc(LORDERIAArc ety)
		{
			double sa = ety.StartParam;
			double ea = ety.EndParam;

			// An end that is a nonzero multiple of 2π becomes 2π, so a sweep ending there is not
			// folded to 0; in that branch the start is used as stored. Otherwise adding 2π before
			// the modulo maps angles from -2π upward into [0, 2π), e.g. -π/2 becomes 3π/2.
			if((ea != 0.0)&&((ea % (2 * Math.PI)) == 0))
				ea = 2 * Math.PI;
			else
			{
				sa = (sa + 2 * Math.PI) % (2 * Math.PI);
				ea = (ea + 2 * Math.PI) % (2 * Math.PI);
			}

			double sy = ety.Radius * Math.Sin(sa);
			double ey = ety.Radius * Math.Sin(ea);
			double yMin = Math.Min(sy,ey);


			double mn = 3 * Math.PI / 2;
			// Start and end within 0.0001 of each other are taken as a full circle, so the bottom
			// always counts.
			if(DoubleEQ(sa,ea,0.0001))
			{
				double my = ety.Radius * Math.Sin(mn);
				yMin = (yMin < my)?yMin:my;
			}
			else
			{
				// A start above the end means the sweep passes through 0 and covers [sa, 2π) plus
				// [0, ea]; e.g. sa = π, ea = π/2 contains 3π/2, giving an offset of -Radius.
				if(sa > ea)
				{
					if((mn >= sa)||(mn <= ea))
					{
						double my = ety.Radius * Math.Sin(mn);
						yMin = (yMin < my)?yMin:my;
					}
				}
				else
				{
					// The product is zero or negative only when mn lies between sa and ea, ends
					// included.
					if((mn - sa)*(mn - ea) <= 0)
					{
						double my = ety.Radius * Math.Sin(mn);
						yMin = (yMin < my)?yMin:my;
					}
				}
			}

			return ety.CenterPoint.Y + yMin;
		}

		public static double getYMinLine(LORDERIALine ety)
		{
			if(ety.StartPoint.Y < ety.EndPoint.Y)
				return ety.StartPoint.Y;
			else
				return ety.EndPoint.Y;
		}

		/// <summary>
		/// A cubic's extremes lie at its ends or where dy/dt is 0, so the Y values at t = 0 and t =
		/// 1 seed the minimum before the interior roots are tried.
		/// </summary>
		public static double getYMinBezier(LORDERIADeg3Bezier ety)
		{
			double yMinb = (ety.ControlPoints[0].Y < ety.ControlPoints[3].Y)?ety.ControlPoints[0].Y:ety.ControlPoints[3].Y;
			LORDERIAPointEx[] pts = ety.ControlPoints;
			double[] k = new double[4];
			// k holds the coefficients of dy/dt for the cubic Bernstein form: the t² term, the t
			// term, then the constant; k[3] stays 0.
			k[0]=3*(-pts[0].Y+3*pts[1].Y-3*pts[2].Y+pts[3].Y);
			k[1]=2*(3*pts[0].Y-6*pts[1].Y+3*pts[2].Y);
			k[2]=(-3)*pts[0].Y+3*pts[1].Y;
			double[] t1;
			int num = LORDERIAUtility.GetRoots(k,out t1,3);
			for(int i = 0;i < num;i++)
			{
				// Rounding to 10 places lets a root such as 1.00000000000002 pass the [0, 1] test.
				double t = System.Math.Round(t1[i],10);
				if(t >= 0 && t <= 1)
				{
					yMinb = (yMinb < LORDERIAUtility.BezierCurveFunc(pts,t,3).Y)?yMinb:LORDERIAUtility.BezierCurveFunc(pts,t,3).Y;
				}
			}
			return yMinb;
		}

		public static double getYMinSpline(LORDERIASpline ety)
		{
			// Seeded with the first control point's Y, then lowered by each Bezier piece through
			// getYMin.
			double yMinb = (ety.ControlPoints[0].Y);
				ArrayList betzierArray = LORDERIAUtility.SplineToBeziers(ety);
			for(int i = 0;i < betzierArray.Count;i++)
			{
				LORDERIADeg3Bezier a = (LORDERIADeg3Bezier)betzierArray[i];
				yMinb = (yMinb < getYMin(a))?yMinb:getYMin(a);
				
			}
			return yMinb;
		}

		/// <summary>
		/// Uses major-axis length a, axis angle θ from EndMajorPoint, and minor length b =
		/// RatioMinorMajor·a. The offset from centre is y(t) = a·cos t·sin θ + b·sin t·cos θ, and
		/// its turning points are at t and t + π.
		/// </summary>
		public static double getYMinEllipse(LORDERIAEllipse ety)
		{
			double endMajorX = ety.EndMajorPoint.X;
			double endMajorY = ety.EndMajorPoint.Y;
			double theta = Math.Atan2(endMajorY,endMajorX);
			double endMajorAxisLength = Math.Sqrt(endMajorX * endMajorX + endMajorY * endMajorY);
			// Setting dy/dt = -a·sin t·sin θ + b·cos t·cos θ to zero gives tan t = b·cos θ /
			// (a·sin θ). For example, EndMajorPoint (4, 0) with ratio 0.5 gives θ = 0 and t = π/2,
			// so y = ±2.
			double yParForXMinMaj = Math.Atan2((double)ety.RatioMinorMajor * Math.Cos(theta),Math.Sin(theta));
			double sParam = ety.StartParam;
			double eParam = ety.EndParam;
			//Make sure that sParam and eParam are in between 0 and 2 * Pi
			sParam = (sParam + 2 * Math.PI) % (2 * Math.PI);
			eParam = (eParam + 2 * Math.PI) % (2 * Math.PI);
			// After normalising, an end at 0 (compared as float) becomes 2π, so a sweep from 0 to
			// 0 or 2π covers the whole ellipse.
			if((((float)(eParam % (2 * Math.PI)))) == 0 || (((float)(eParam % (2 * Math.PI)))) == (float)(2 * Math.PI))
				eParam = 2 * Math.PI;
			else
			{
				sParam = (sParam + 2 * Math.PI) % (2 * Math.PI);
				eParam = (eParam + 2 * Math.PI) % (2 * Math.PI);
			}
			double sYX = endMajorAxisLength * Math.Cos(sParam) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(sParam) * Math.Cos(theta);
			double eYX = endMajorAxisLength * Math.Cos(eParam) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(eParam) * Math.Cos(theta);
			double yMDis = Math.Min(sYX,eYX);
			
			// When the sweep does not wrap, both turning points t and t + π are tested with the
			// same sign-of-product test the arc uses.
			if(sParam <= eParam)
			{
				if((yParForXMinMaj - sParam)*(yParForXMinMaj - eParam) <= 0)
				{
					double yMC1 = endMajorAxisLength * Math.Cos(yParForXMinMaj) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(yParForXMinMaj) * Math.Cos(theta);
					yMDis = (yMDis < yMC1)?yMDis:yMC1;
				}
				if((yParForXMinMaj + Math.PI - sParam)*(yParForXMinMaj + Math.PI - eParam) <= 0)
				{
					double yMC2 = endMajorAxisLength * Math.Cos(yParForXMinMaj + Math.PI) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(yParForXMinMaj + Math.PI) * Math.Cos(theta);
					yMDis = (yMDis < yMC2)?yMDis:yMC2;
				}
			}
			else
			{
				if((yParForXMinMaj >= sParam)&&(yParForXMinMaj <= eParam))
				{
					double yMC1 = endMajorAxisLength * Math.Cos(yParForXMinMaj) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(yParForXMinMaj) * Math.Cos(theta);
					yMDis = (yMDis < yMC1)?yMDis:yMC1;
				}
				if((yParForXMinMaj + Math.PI >= sParam)||(yParForXMinMaj + Math.PI <= eParam))
				{
					double yMC2 = endMajorAxisLength * Math.Cos(yParForXMinMaj + Math.PI) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(yParForXMinMaj + Math.PI) * Math.Cos(theta);
					yMDis = (yMDis < yMC2)?yMDis:yMC2;
				}
			}
			return ety.CenterPoint.Y + yMDis;
		}

		/// <summary>
		/// A full circle's lowest point is always the radius below its centre.
		/// </summary>
		public static double getYMinCircle(LORDERIACircle ety)
		{
			return ety.CenterPoint.Y - ety.Radius;
		}

		/// <summary>
		/// Mirrors getYMin; types without a case, including ELLIPSE, give 0.
		/// </summary>
		public static double getYMax(LORDERIAEntity ety)
		{
			double yMax = 0;

			switch(ety.EntityType)
			{
				case EN_EntityType.LINE:
					LORDERIALine line = (LORDERIALine)ety;
					yMax = getYMaxLine(line);
					break;
				case EN_EntityType.CIRCLE:
					LORDERIACircle circ = (LORDERIACircle)ety;
					yMax = getYMaxCircle(circ);
					break;
				case EN_EntityType.ARC:
					LORDERIAArc arc = (LORDERIAArc)ety;
					yMax = getYMaxArc(arc);
					break;
				case EN_EntityType.ELLIPSE:
					break;
				case EN_EntityType.ELLIPTICALARC:
					LORDERIAEllipse ellipse = (LORDERIAEllipse)ety;
					yMax = getYMaxEllipse(ellipse);
					break;
				case EN_EntityType.SPLINE:
					LORDERIASpline spline = (LORDERIASpline)ety;
					yMax = getYMaxSpline(spline);
					break;
				case EN_EntityType.DEG3BEZIER:
					LORDERIADeg3Bezier bez = (LORDERIADeg3Bezier)ety;
					yMax = getYMaxBezier(bez);
					break;
			}

			return yMax;
		}

		/// <summary>
		/// Same angle handling as getYMinArc, but the candidate is the top of the circle at π/2 and
		/// the largest offset wins.
		/// </summary>
		private static double getYMaxArc(LORDERIAArc ety)
		{
			double sa = ety.StartParam;
			double ea = ety.EndParam;

			if((ea != 0.0)&&((ea % (2 * Math.PI)) == 0))
				ea = 2 * Math.PI;
			else
			{
				sa = (sa + 2 * Math.PI) % (2 * Math.PI);
				ea = (ea + 2 * Math.PI) % (2 * Math.PI);
			}

			double sy = ety.Radius * Math.Sin(sa);
			double ey = ety.Radius * Math.Sin(ea);
			double yMax = Math.Max(sy,ey);

			double mx = Math.PI / 2;
			if(DoubleEQ(sa,ea,0.0001))
			{
				double my = ety.Radius * Math.Sin(mx);
				yMax = (yMax > my)?yMax:my;
			}
			else
			{
				if(sa > ea)
				{
					if((mx >= sa)||(mx <= ea))
					{
						double my = ety.Radius * Math.Sin(mx);
						yMax = (yMax > my)?yMax:my;
					}
				}
				else
				{
					if((mx - sa)*(mx - ea) <= 0)
					{
						double my = ety.Radius * Math.Sin(mx);
						yMax = (yMax > my)?yMax:my;
					}
				}
			}

			return ety.CenterPoint.Y + yMax;
		}

		public static double getYMaxEllipse(LORDERIAEllipse ety)
		{
			double endMajorX = ety.EndMajorPoint.X;
			double endMajorY = ety.EndMajorPoint.Y;
			double theta = Math.Atan2(endMajorY,endMajorX);
			double endMajorAxisLength = Math.Sqrt(endMajorX * endMajorX + endMajorY * endMajorY);
			double endMinorAxisLength = (double)ety.RatioMinorMajor * endMajorAxisLength;
			// The turning parameter is mapped into [0, 2π) so it can be compared directly with the
			// normalised start and end.
			double yParForXMaxMaj = Math.Atan2(endMinorAxisLength*Math.Cos(theta),endMajorAxisLength*Math.Sin(theta));
			yParForXMaxMaj = (yParForXMaxMaj + 2 * Math.PI) % (2 * Math.PI);

			double sParam = ety.StartParam;
			double eParam = ety.EndParam;

			//Make sure that sParam and eParam are in between 0 and 2 * Pi
			sParam = (sParam + 2 * Math.PI) % (2 * Math.PI);
			eParam = (eParam + 2 * Math.PI) % (2 * Math.PI);
			
			if((((float)(eParam % (2 * Math.PI)))) == 0 || (((float)(eParam % (2 * Math.PI)))) == (float)(2 * Math.PI))
				eParam = 2 * Math.PI;
			else
			{
				sParam = (sParam + 2 * Math.PI) % (2 * Math.PI);
				eParam = (eParam + 2 * Math.PI) % (2 * Math.PI);
			}

			double sYX = endMajorAxisLength * Math.Cos(sParam) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(sParam) * Math.Cos(theta);

			double eYX = endMajorAxisLength * Math.Cos(eParam) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(eParam) * Math.Cos(theta);

			double yMDis = Math.Max(sYX,eYX);
			// A wrapped sweep covers [sParam, 2π) and [0, eParam], so a turning point counts if it
			// lies in either part.
			if(sParam > eParam)
			{
				if((yParForXMaxMaj >= sParam)||(yParForXMaxMaj <= eParam))
				{
					double yMC1 = endMajorAxisLength * Math.Cos(yParForXMaxMaj) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(yParForXMaxMaj) * Math.Cos(theta);
					yMDis = (yMDis > yMC1)?yMDis:yMC1;
				}
				if((yParForXMaxMaj + Math.PI >= sParam)||(yParForXMaxMaj + Math.PI <= eParam))
				{
					double yMC2 = endMajorAxisLength * Math.Cos(yParForXMaxMaj + Math.PI) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(yParForXMaxMaj + Math.PI) * Math.Cos(theta);
					yMDis = (yMDis > yMC2)?yMDis:yMC2;
				}
			}
			else
			{
				if((yParForXMaxMaj - sParam)*(yParForXMaxMaj - eParam) <= 0)
				{
					double yMC1 = endMajorAxisLength * Math.Cos(yParForXMaxMaj) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(yParForXMaxMaj) * Math.Cos(theta);
					yMDis = (yMDis > yMC1)?yMDis:yMC1;
				}
				if((yParForXMaxMaj + Math.PI - sParam)*(yParForXMaxMaj + Math.PI - eParam) <= 0)
				{
					double yMC2 = endMajorAxisLength * Math.Cos(yParForXMaxMaj + Math.PI) * Math.Sin(theta) + endMajorAxisLength * (double)ety.RatioMinorMajor * Math.Sin(yParForXMaxMaj + Math.PI) * Math.Cos(theta);
					yMDis = (yMDis > yMC2)?yMDis:yMC2;
				}
			}

			return ety.CenterPoint.Y + yMDis;
		}

		public static double getYMaxLine(LORDERIALine ety)
		{
			if(ety.StartPoint.Y > ety.EndPoint.Y)
				return ety.StartPoint.Y;
			else
				return ety.EndPoint.Y;
		}

		/// <summary>
		/// Uses the same derivative coefficients as getYMinBezier, keeping the largest Y among the
		/// ends and the in-range roots.
		/// </summary>
		public static double getYMaxBezier(LORDERIADeg3Bezier ety)
		{
			double yMaxb = (ety.ControlPoints[0].Y > ety.ControlPoints[3].Y)?ety.ControlPoints[0].Y:ety.ControlPoints[3].Y;
			LORDERIAPointEx[] pts = ety.ControlPoints;
			double[] k = new double[4];
			k[0]=3*(-pts[0].Y+3*pts[1].Y-3*pts[2].Y+pts[3].Y);
			k[1]=2*(3*pts[0].Y-6*pts[1].Y+3*pts[2].Y);
			k[2]=(-3)*pts[0].Y+3*pts[1].Y;
			double[] t1;
			
			int num = LORDERIAUtility.GetRoots(k,out t1,3);
			for(int i = 0;i < num;i++)
			{
				double t = System.Math.Round(t1[i],10);
				if(t >= 0 && t <= 1)
				{
					yMaxb = (yMaxb > LORDERIAUtility.BezierCurveFunc(pts,t,3).Y)?yMaxb:LORDERIAUtility.BezierCurveFunc(pts,t,3).Y;
				}
			}
			return yMaxb;
		}

		public static double getYMaxSpline(LORDERIASpline ety)
		{
			// Seeded with the first control point's Y, then raised by each Bezier piece through
			// getYMax.
			double yMaxb = (ety.ControlPoints[0].Y);
			ArrayList betzierArray = LORDERIAUtility.SplineToBeziers(ety);
			for(int i = 0;i < betzierArray.Count;i++)
			{
				LORDERIADeg3Bezier a = (LORDERIADeg3Bezier)betzierArray[i];
				yMaxb = (yMaxb > getYMax(a))?yMaxb:getYMax(a);
				
			}
			return yMaxb;
		}

		public static double getYMaxCircle(LORDERIACircle ety)
		{
			return ety.CenterPoint.Y + ety.Radius;
		}

		/// <summary>
		/// With the default flag set, returns a newly built HatchPatternList without consulting the
		/// dialog. Otherwise an invalid result leaves an empty ArrayList, so TransferList still
		/// returns a list.
		/// </summary>
		public static HatchPatternList GetHatchPatternList()
		{
			if(UseDefaultHatchPatterns == true)
				return new HatchPatternList();
			
			IDialogValueGetter valueGetter = ValueGetterFactory.CreateDialogValueGetter(EDialogValueGetterType.Hatching);
			valueGetter.Initialize();
			ArrayList patternList = new ArrayList();
			if (valueGetter.ResultValid == true)
			{
				patternList = (ArrayList)valueGetter.GetProperty("patternList");
			}

			return TransferList(patternList);
		}

		private static HatchPatternList TransferList(ArrayList arrayList)
		{
			HatchPatternList hatchlist = new HatchPatternList();
			// If an element is not a LORDERIAHatchPatternLine, or the list is null, the exception
			// is written to the console and the lines copied so far are returned.
			try
			{
				

				foreach(LORDERIAHatchPatternLine dlog in arrayList)
				{
					HatchPatternLine hpl = new HatchPatternLine();
					hpl.Angle = dlog.Angle;
					hpl.BaseX = dlog.BaseX;
					hpl.BaseY = dlog.BaseY;
					hpl.BorderGapDirection = dlog.BorderGapDirection;
					hpl.Dashes = dlog.Dashes;
					hpl.HatchingPattern = dlog.HatchingPattern;
					hpl.HatchingRegion = dlog.HatchingRegion;
					hpl.Name = dlog.Name;
					hpl.NoOfDashes = dlog.NoOfDashes;
					hpl.OffsetX = dlog.OffsetX;
					hpl.OffsetY = dlog.OffsetY;
					hpl.SafetyMargin = dlog.SafetyMargin;
					hatchlist.PatternList.Add(hpl);
				}
			}
			catch(Exception ee)
			{
				Console.WriteLine(ee.Message + "  " + (ee.InnerException != null ? ee.InnerException.Message : ""));

			}
			return hatchlist;
		}

		public static ArrayList GetHatchEXPatternList()
		{
			if(UseDefaultHatchPatterns == true)
				return new ArrayList();

			IDialogValueGetter valueGetter = ValueGetterFactory.CreateDialogValueGetter(EDialogValueGetterType.HatchingEX);
			// Stays null when the getter's result is invalid, unlike the empty list returned when
			// default patterns are in use.
			ArrayList patternList = null;
			valueGetter.Initialize();
			if (valueGetter.ResultValid == true)
			{
				patternList = (ArrayList)valueGetter.GetProperty("patternList");
			}

			return patternList;
		}

		public static ArrayList GetHatchEXPatternList(double documentWidth, double documentHeight, EN_UnitType unit)
		{
			if(UseDefaultHatchPatterns == true)
				return new ArrayList();
			
			IDialogValueGetter valueGetter = ValueGetterFactory.CreateDialogValueGetter(EDialogValueGetterType.HatchingEX);
			ArrayList patternList = null;
			// Document size and unit are set before Initialize, so they are already in place when
			// it runs.
			valueGetter.SetProperty("Width", documentWidth);
			valueGetter.SetProperty("Height", documentHeight);
			valueGetter.SetProperty("Unit", unit);

			valueGetter.Initialize();
			if (valueGetter.ResultValid == true)
			{
				patternList = (ArrayList)valueGetter.GetProperty("patternList");
			}

			return patternList;
		}

		public static bool DoubleEQ(double a, double b, double tolerance)
		{
			// The product of (d - tol) and (d + tol) is zero or negative only when |a - b| ≤ tol;
			// e.g. a - b = -0.00005 with tol 0.0001 gives -0.00015 × 0.00005 < 0, which is true.
			return ((a - b - tolerance) * (a - b + tolerance)) <= 0;
		}
	}
}
