/*
 * Static helpers that intersect circles and lines in the XY plane and return the results as new
 * LORDERIAPointEx objects. The circle-circle and line-circle methods return an ArrayList of zero,
 * one or two points. The two-point line-circle overload wraps its points in a temporary
 * LORDERIALine and delegates. LineLineIntersect treats its inputs as finite segments and returns
 * one point or null.
 */
namespace LORDERIA.ObjectLibrary
{
	using System;
	using System.Collections;
	/// <summary>
	/// Summary description for LORDERIAEntityIntersect.
	/// </summary>
	public class LORDERIAEntityIntersect
	{
		public LORDERIAEntityIntersect()
		{
		}
		public static ArrayList CircleCircleIntersect(LORDERIAPointEx CenterLorderiaPoint1, double radius1,
			LORDERIAPointEx CenterLorderiaPoint2, double radius2)

		{
			ArrayList PointsList = new ArrayList();
			LORDERIAPointEx C1 = CenterLorderiaPoint1;
			double r1 = radius1;
			LORDERIAPointEx C2 = CenterLorderiaPoint2;
			double r2 = radius2;
			double dx = C2.X - C1.X;
			double dy = C2.Y - C1.Y;
			double d = System.Math.Sqrt(dx*dx + dy*dy);
			// The test is strict, so circles touching from outside (r1 + r2 == d) return no
			// points, and circles with a shared center none either.
			if ((r1+r2 > d) && (d != 0))
			{
				// Returns no points when one circle lies strictly inside the other. Equal radii
				// fall to the else branch, where the difference is 0.
				if (radius1 > radius2)
				{
					if (radius1 - radius2 > d)
					{
						return PointsList;
					}
				}
				else
				{
					if (radius2 - radius1 > d)
					{
						return PointsList;
					}
				}
                

				// a is the distance from C1 to the chord midpoint along the center line, and h is
				// the half chord. For C1 (0,0) r1 5 and C2 (8,0) r2 5: d 8, a 4, h 3, giving
				// points (4,3) and (4,-3). When the radius difference equals d, h is 0 and both
				// points coincide.
				double a = ((System.Math.Pow(d, 2.0) + System.Math.Pow(r1, 2.0) - System.Math.Pow(r2, 2.0)) / ( 2 * d ));
				double h = System.Math.Sqrt(System.Math.Pow(r1, 2.0) - System.Math.Pow(a, 2.0) );
				double xb = C1.X + dx * a / d;
				double yb = C1.Y + dy * a / d;
				double xa = -dy * h / d;
				double ya = dx * h / d;
				double x31 = xb + xa;
				double y31 = yb + ya;
				double x32 = xb - xa;
				double y32 = yb - ya;
				PointsList.Add(new LORDERIAPointEx( x31, y31));
				PointsList.Add(new LORDERIAPointEx( x32, y32));
			}

			return PointsList;

		}
    
		public static ArrayList LineCircleIntersect(LORDERIALine lorderiaLine, LORDERIAPointEx centerLorderiaPoint,
			double radious)
		{
			ArrayList PointsList = new ArrayList();
	
			LORDERIAPointEx P1_ = lorderiaLine.StartPoint;
			LORDERIAPointEx P2_ = lorderiaLine.EndPoint;
			double dx = P2_.X - P1_.X;
			double dy = P2_.Y - P1_.Y;

			// Solves |P1 + t(P2 − P1) − center|² = r² as A t² + B t + C = 0. t is not limited to
			// 0..1, so hits past the line's endpoints are returned too.
			double A = System.Math.Pow(dx, 2) + System.Math.Pow(dy, 2);
			double B = 2 * (dx * (P1_.X - centerLorderiaPoint.X) + dy * (P1_.Y - centerLorderiaPoint.Y));
			double C = System.Math.Pow(P1_.X - centerLorderiaPoint.X, 2) + System.Math.Pow(P1_.Y - centerLorderiaPoint.Y, 2) - System.Math.Pow(radious, 2);

			double det = System.Math.Pow(B, 2) - 4 * A * C;
			double t;
			// A near 0 means the endpoints coincide, so no points are returned. For line
			// (-5,0)-(5,0), center (0,0), radius 3: A 100, B -100, C 16, det 3600, t 0.8 and 0.2,
			// giving (3,0) and (-3,0).
			if ((A > 0.000001) && (det >= 0))
			{
                if(det == 0)
                {
                    t = - B / (2 * A);
                    double intersectionX= P1_.X + t * dx;
					double intersectionY = P1_.Y + t * dy;
					PointsList.Add(new LORDERIAPointEx(intersectionX, intersectionY));
				}
				else
				{
					t = (-B + System.Math.Sqrt(det)) / (2 * A);
					double intersectionX1 = P1_.X + t* dx;
					double intersectionY1 = P1_.Y + t* dy;
					PointsList.Add(new LORDERIAPointEx(intersectionX1, intersectionY1));
					t = (- B - System.Math.Sqrt(det)) / (2 * A);
					double intersectionX1_ = P1_.X + t* dx;
					double intersectionY1_ = P1_.Y + t* dy;
					PointsList.Add(new LORDERIAPointEx(intersectionX1_, intersectionY1_));
				}
			}
			return PointsList;
		}

		public static ArrayList LineCircleIntersect(LORDERIAPointEx lorderiaPoint1, LORDERIAPointEx lorderiaPoint2, LORDERIAPointEx centerLorderiaPoint,
			double radious)
		{
			ArrayList PointsList = new ArrayList();

			// The temporary line holds the caller's point objects themselves, not copies.
			LORDERIALine lorderiaLinePnts = new LORDERIALine();
			lorderiaLinePnts.StartPoint= lorderiaPoint1;
			lorderiaLinePnts.EndPoint = lorderiaPoint2;
			return LineCircleIntersect(lorderiaLinePnts, centerLorderiaPoint, radious);
		}

		public static LORDERIAPointEx LineLineIntersect(LORDERIAPointEx lorderiaPoint1, LORDERIAPointEx lorderiaPoint2,
			LORDERIAPointEx lorderiaPoint3, LORDERIAPointEx lorderiaPoint4)
		{
			LORDERIAPointEx retValue = null;
			
			double x1 = lorderiaPoint1.X;
			double y1 = lorderiaPoint1.Y;
			double x2 = lorderiaPoint2.X;
			double y2 = lorderiaPoint2.Y;
			double x3 = lorderiaPoint3.X;
			double y3 = lorderiaPoint3.Y;
			double x4 = lorderiaPoint4.X;
			double y4 = lorderiaPoint4.Y;
			// Segments that share an endpoint give null before any slope is computed.
			if (((x1 == x3) && (y1 == y3)) || ((x1 == x4) && (y1 == y4)))
				return null;
			if (((x2 == x3) && (y2 == y3)) || ((x2 == x4) && (y2 == y4)))
				return null;


			double k1,k2,b1,b2;
			// Each non-vertical segment is written as y = k x + b. Parallel non-vertical segments
			// (equal k) give null even when they overlap.
			if(x1!=x2)
			{
				k1=(y1-y2)/(x1-x2);
				b1=(x1*y2-x2*y1)/(x1-x2);
				if(x3!=x4)
				{
					k2=(y3-y4)/(x3-x4);
					b2=(x3*y4-x4*y3)/(x3-x4);
					if(k1==k2)
						return null;

					double x,y;

					// For (0,0)-(2,2) and (0,2)-(2,0): k1 1, b1 0, k2 -1, b2 2, so x = 2/2 = 1 and
					// y = (2 + 0)/2 = 1.
					x=(b2-b1)/(k1-k2);
					y=(k1*b2-k2*b1)/(k1-k2);
					// For a horizontal segment, y is taken exactly from that segment, so the
					// bounds test compares against its exact height.
					if(k1==0)
						y=y1;
					else if(k2==0)
						y=y3;

					// Each product is at most 0 only when the point lies within that segment's
					// range on that axis, endpoints included. Otherwise retValue stays null.
					if(((x-x1)*(x-x2)<=0)&&((y-y1)*(y-y2)<=0)&&((x-x3)*(x-x4)<=0)&&((y-y3)*(y-y4)<=0))
					{
						retValue = new LORDERIAPointEx();
						retValue.X = x;
						retValue.Y = y;
					}
					return retValue;
				}
				else
				{
					// The second segment is vertical, so x is its x and y comes from the first
					// segment's line. The x test for the second segment is omitted because x
					// equals x3.
					b2=x3;
					double x,y;
					x=x3;
					y=k1*b2+b1;
					if(k1==0)
						y=y1;
					if(((x-x1)*(x-x2)<=0)&&((y-y1)*(y-y2)<=0)&&((y-y3)*(y-y4)<=0))
					{
						retValue = new LORDERIAPointEx();
						retValue.X = x;
						retValue.Y = y;
					}
					return retValue;
				}
			}
			else
			{//x1=x2
				// The first segment is vertical. Two vertical segments give null; otherwise y
				// comes from the second segment's line at x1.
				if(x3==x4)
					return null;
				b1=x1;
				k2=(y3-y4)/(x3-x4);
				b2=(x3*y4-x4*y3)/(x3-x4);
				
				double x,y;
				x=x1;
				y=k2*x1+b2;
				if(k2==0)
					y=y3;
				if(((y-y1)*(y-y2)<=0)&&((x-x3)*(x-x4)<=0)&&((y-y3)*(y-y4)<=0))
				{
					retValue = new LORDERIAPointEx();
					retValue.X = x;
					retValue.Y = y;
				}
				return retValue;

			}
                       
			
		}
	}
}
