/*
 * Holds a snapshot of an HM_Circle2D's geometry. The constructor copies the major-axis end point,
 * centre, axis ratio, radius, start angle and direction out of the shape. RestoreParam writes
 * those same values back onto a shape.
 */
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using System;

namespace DrataTix
{
    [Serializable]
    public class HM_Property_Circle2D
    {
        double ratioMinorMajor;
        double radious;
        double Radius_Vision;
        float StartAngle;
        LorderiaPoint majorAxisEndPt = new LorderiaPoint();
        LorderiaPoint centerPoint = new LorderiaPoint();
        EN_EllipseDirection Direction;

        public HM_Property_Circle2D(HM_Circle2D theShape)
        {
            this.majorAxisEndPt = theShape.majorAxisEndPt;
            // The centre is copied coordinate by coordinate into this snapshot's own point.
            this.centerPoint.X = theShape.CenterPoint.X;
            this.centerPoint.Y = theShape.CenterPoint.Y;
            this.centerPoint.Z = theShape.CenterPoint.Z;
            this.ratioMinorMajor = theShape.RatioMinorMajor;
            this.radious = theShape.Radius;
            this.StartAngle = theShape.StartAngle;
            this.Direction = theShape.Direction;
        }

        public void RestoreParam(HM_Circle2D theShape)
        {
            theShape.majorAxisEndPt = this.majorAxisEndPt;
            theShape.CenterX = this.centerPoint.X;
            theShape.CenterY = this.centerPoint.Y;
            theShape.CenterZ = this.centerPoint.Z;
            // The ratio is stored as a double but narrowed to float on restore, so only float
            // precision comes back.
            theShape.RatioMinorMajor = (float)this.ratioMinorMajor;
            theShape.Radius = this.radious;
            theShape.StartAngle = this.StartAngle;
            theShape.Direction = this.Direction;
        }
    }
}
