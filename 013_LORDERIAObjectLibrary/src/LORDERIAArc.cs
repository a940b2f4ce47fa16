using System;
using System.Windows.Forms;

using CGlobalDataManager;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections;
using System.Drawing;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// LORDERIAArc is an 'LORDERIAEllipse' entity.  It contains parameters which make the LORDERIAEllipse curve
    /// stop short of the complete angle (which would SweepAngle a full 360 degrees, to SweepAngle a full
    /// circle) by supplying 'start' and end angles -- thereby creating only a portion of a circle
    /// which is known as an arc.
    /// </summary>
    [Serializable] 
    public class LORDERIAArc : LORDERIAEllipse
    {
        /// <summary>
        /// Constructor creates a LORDERIAArc entity.
        /// </summary>
        public LORDERIAArc()
        {
            entityType = EN_EntityType.ARC;
            // A ratio of 1 makes the ellipse base class a circle.
            minorByMajor = 1;    //the scale (a/k) between major and minor axis
            startAngle = 0;    //measured in radians        
            endAngle = 2 * System.Math.PI; //measured in radians
            sweepAngle = 0;
        }

        /// <summary>
        /// All stored data belong to the ellipse base class, so restoring the base restores the
        /// arc.
        /// </summary>
        protected LORDERIAArc(SerializationInfo info, StreamingContext context) : base(info, context)
        {
	
        }

        /// <summary>
		/// Retrieves the list of ProximityPoints to be added to the existing list
		/// </summary>
		/// <param name="proximityList">The existing ProximityList</param>
		/// <returns>Appended proximityList</returns>
		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			// The centre point is added as is, not as a copy, so changes to the list item move the
			// arc.
			LORDERIAPointEx centerpoint = centerPt;

			proximityList.Add(centerpoint);
			// The four quadrant points are offered for snapping whether or not they lie within the
			// swept angle.
			proximityList.Add(new LORDERIAPointEx(centerpoint.X, centerpoint.Y - Radius));
			proximityList.Add(new LORDERIAPointEx(centerpoint.X + Radius, centerpoint.Y));
			proximityList.Add(new LORDERIAPointEx(centerpoint.X, centerpoint.Y + Radius));
			proximityList.Add(new LORDERIAPointEx(centerpoint.X - Radius, centerpoint.Y));

			return proximityList;
		}
		
        /// <summary>
        /// Allocates a LORDERIAArc entity of the same type as the current 
        /// LORDERIAArc entity and initializesit to be exact replica 
        /// of the current LORDERIAArc entity.
        /// </summary>
        /// <returns></returns>
        public override Object Clone()
        {
            LORDERIAArc arc = new LORDERIAArc();
            CopyEntityFields(arc);
            arc.entityType = this.entityType;
            // The points are cloned so that the copy and this arc can be moved apart. The sweep
            // angle is not copied, so the clone keeps the constructor's 0.
            arc.centerPt = (LORDERIAPointEx)this.centerPt.Clone();
            arc.majorAxisEndPt = (LORDERIAPointEx)this.majorAxisEndPt.Clone();
            arc.minorByMajor = this.minorByMajor;
            arc.startAngle = this.startAngle;
            arc.endAngle = this.endAngle;
			arc.Direction = this.Direction;
            return (arc);
        }

		/// <summary>
		/// Computes the LORDERIAArc entity's boundary rectangle.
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
			// An arc that became elliptical through unequal scaling uses the ellipse bounds.
			if (this.entityType == EN_EntityType.ARC)
			{
				// The box is the full circle around the centre, not just the swept part.
				entityLowerLeftPt.X = centerPt.X - Radius;
				entityLowerLeftPt.Y = centerPt.Y - Radius;

				entityUpperRightPt.X = centerPt.X + Radius;
				entityUpperRightPt.Y = centerPt.Y + Radius;
			}
			else
			{
				base.FindExtents(entityLowerLeftPt,entityUpperRightPt);
			}
			
			return true;
		}
		
		/// <summary>
		/// Saves the LORDERIA entity data in a serialized format.
		/// </summary>
		/// <param name="info">The Serialized info variable.</param>
		/// <param name="context">The Streaming context information.</param>
		/// 
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Add the Arc's data so they can be saved
			base.GetObjectData(info,context);
		}

        /// <summary>
        /// This function is used for creating a new angel
        /// for this entity's control points.
        /// </summary>
        /// <param name="angle">The Given angle.</param>
        public override void SetNewAngle(double angle)
        {
            // For a circular arc the centre is turned and the start and end angles, in radians,
            // are turned by the same angle, which is given in degrees.
            if (this.entityType == EN_EntityType.ARC)
            {
                centerPt.SetNewAngle(angle);
                startAngle += angle * Math.PI / 180;
                endAngle += angle * Math.PI / 180;
            }
            else
            {
                base.SetNewAngle(angle);
            }
        }

	    /// <summary>
	    /// This function is used for creating a new Scaling value for this entity's control points.
	    /// </summary>
	    /// <param name="ScaleFacX">The horizontal Scaling value to be used.</param>
	    /// <param name="ScaleFacY">The vertical Scaling value to be used.</param>
		public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
		{
			// Unequal scaling cannot keep a circle, so the arc turns into an elliptical arc for
			// good.
			if (ScaleFacX != ScaleFacY)
			{
				this.entityType = EN_EntityType.ELLIPTICALARC;
				base.SetNewScaleFac(ScaleFacX,ScaleFacY);
			}
			else
			{
				centerPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
				majorAxisEndPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
			}
		}

        /// <summary>
        /// Location property for the radius of an arc.
        /// </summary>
		[Category("Arc"), Description("radius")]
		public double Radius 
		{
			get
			{
				// The radius is the length of the major-axis end point, which is taken relative to
				// the centre, and it is rounded to three decimals for display. Setting it keeps
				// the axis direction.
				string radius =  System.Math.Sqrt(System.Math.Pow(majorAxisEndPt.X,2) + System.Math.Pow(majorAxisEndPt.Y,2)).ToString("F3");
				return Convert.ToDouble(radius);
			}
            set
            {
                double a = System.Math.Atan2(majorAxisEndPt.Y, majorAxisEndPt.X);
                majorAxisEndPt.X = value * System.Math.Cos(a);
                majorAxisEndPt.Y = value * System.Math.Sin(a);
            }
		}

        /// <summary>
        /// Location property for the center X of an arc.
        /// </summary>
		[Category("Arc"), Description("Center X")]
		public double CenterX 
		{
			get
			{
				// The displayed value is rounded to three decimals, but setting the property
				// stores the full value.
				string cx = this.CenterPoint.X.ToString("F3");
				return Convert.ToDouble(cx);
			}
            set
            {
                this.CenterPoint.X = value;
            }
		}

        /// <summary>
        /// Location property for the center Y of an arc.
        /// </summary>
		[Category("Arc"), Description("Center Y")]
		public double CenterY 
		{
			get
			{
				string cy = this.CenterPoint.Y.ToString("F3");
				return Convert.ToDouble(cy);
			}
            set
            {
                this.CenterPoint.Y = value;
            }
		}

        /// <summary>
        /// Location property for the center Z of an arc.
        /// </summary>
		[Category("Arc"), Description("Center Z")]
		public double CenterZ 
		{
			get
			{
				return this.CenterPoint.Z;
			}
			set
			{
				this.CenterPoint.Z = value;
			}
		}

        /// <summary>
        /// The Start angle of an arc.
        /// </summary>
		[Category("Arc"), Description("StartAngle")]
		public double StartAngle 
		{
			get
			{
				string stAngle =  startAngle.ToString("F3");
				return Convert.ToDouble(stAngle);
			}
			set
			{
				startAngle = value;
			}
		}

        /// <summary>
        /// The length of an arc.
        /// </summary>
		[Category("Arc"), Description("SweepAngle")]
		public double SweepAngle 
		{
			get
			{
				string swAngle =  sweepAngle.ToString("F3");
				return Convert.ToDouble(swAngle);
			}
			set
			{
				sweepAngle = value;
			}
		}

        /// <summary>
        /// Gets the left boundary of an arc.
        /// </summary>
        /// <returns></returns>
		public override double GetLeft()
		{
			// These bounds are always 0, so BoundingRectangle always gives an empty rectangle at
			// the origin.
			return 0;
		}

        /// <summary>
        /// Gets the right boundary of an arc.
        /// </summary>
        /// <returns></returns>
		public override double GetRight()
		{
			return 0;
		}

        /// <summary>
        /// Gets the HCenter of an arc.
        /// </summary>
        /// <returns></returns>
		public override double GetHCenter()
		{
			return GetLeft() + ((GetRight() - GetLeft())/2);
		}

        /// <summary>
        /// Gets the top boundary of an arc.
        /// </summary>
        /// <returns></returns>
		public override double GetTop()
		{
			return 0;
		}

        /// <summary>
        /// Gets the bottom boundary of an arc.
        /// </summary>
        /// <returns></returns>
		public override double GetBottom()
		{
			return 0;
		}

        /// <summary>
        /// Gets the VMiddle of an arc.
        /// </summary>
        /// <returns></returns>
		public override double GetVMiddle()
		{
			return GetBottom() + ((GetTop() - GetBottom())/2);
		}

		/// <summary>
		/// Computes the boundary rectangle for this LORDERIAArc entity
		/// in the view (window) coordinate system
		/// </summary>
		/// <returns>The boundary rectangle.</returns>
		public override RectangleF BoundingRectangle() 
		{
			return new RectangleF((float)GetLeft(),(float)GetBottom(),(float)(GetRight() - GetLeft()),(float)(GetTop() - GetBottom()));
		}
    }

}
