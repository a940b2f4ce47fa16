/*
 * Captures an HM_Ellipse2D's center, major-axis end point, minor-to-major ratio, major length and
 * start and sweep angles when constructed, and RestoreParam writes those same values back onto a
 * given ellipse, returning it to the saved geometry.
 */
using System;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;
namespace DrataTix
{
	/// <summary>
	/// 椭圆的属性（中心点、长轴、比例、角度）
	/// </summary>
	[Serializable]
	public class HM_Property_Ellipse2D
	{
		private double ratioMinorMajor;
		private double radious;
		private float MajorLength;
		/// <summary>
		/// attribute of ellipse2D
		/// </summary>
		private double StartAngle;
		private float SweepAngle;
		private LorderiaPoint centerPoint = new LorderiaPoint();
		private LorderiaPoint majorAxisEndPt = new LorderiaPoint();

		/// <summary>
		/// Initializes a new instance of the <see cref="HM_Property_Ellipse2D"/> class.
		/// </summary>
		/// <param name="theShape">椭圆</param>
		public HM_Property_Ellipse2D(HM_Ellipse2D theShape)
		{
			majorAxisEndPt = theShape.majorAxisEndPt;
			// The center is copied coordinate by coordinate into this object's own point, so later
			// changes to the shape's center coordinates don't alter the saved values.
			centerPoint.X = theShape.CenterPoint.X;
			centerPoint.Y = theShape.CenterPoint.Y;
			centerPoint.Z = theShape.CenterPoint.Z;
			ratioMinorMajor = theShape.RatioMinorMajor;
			MajorLength = theShape.MajorLength;
			StartAngle = theShape.StartAngle;
			SweepAngle = theShape.SweepAngle;
		}

		/// <summary>
		/// Restores the param.
		/// </summary>
		/// <param name="theShape">要恢复参数的椭圆</param>
		public	void RestoreParam(HM_Ellipse2D theShape)
		{
			theShape.majorAxisEndPt = majorAxisEndPt;
			theShape.CenterPoint.X = centerPoint.X ;
			theShape.CenterPoint.Y = centerPoint.Y;
			theShape.CenterPoint.Z = centerPoint.Z;
			// The ratio and start angle are held here as double but narrowed back to float when
			// restored.
			theShape.RatioMinorMajor = (float)ratioMinorMajor;
			theShape.MajorLength = MajorLength;
			theShape.StartAngle = (float)StartAngle;
			theShape.SweepAngle = SweepAngle;
		}
	}
}
