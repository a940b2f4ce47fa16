/*
 * Takes a serializable snapshot of an HM_SpiralLine's geometry and later writes it back. The
 * constructor copies centre, radius, inner radius, pitch, spiral angle, draw flag and circle count
 * from a shape. RestoreParam assigns those same nine values to whichever shape it is given.
 */
using System;
namespace DrataTix
{ 
    [Serializable]
    public class HM_Property_SpiralLine
    {
        private float CenterX;
        private float CenterY;
        private float CenterZ;
        private float Radius;
        private int circleNum;
        private Double InnerRadius;
        private Double Pitch;
        private Double SpiralAngle;
        private bool DrawFlag;
        private double twopi;

        public HM_Property_SpiralLine(HM_SpiralLine theShape)
        {
            this.CenterX = theShape.CenterX;
            this.CenterY = theShape.CenterY;
            this.CenterZ = theShape.CenterZ;
            this.Radius = theShape.Radius;
            this.InnerRadius = theShape.inRadius;
            this.Pitch = theShape.Pitch;
            this.SpiralAngle = theShape.SpiralAngle;
            this.DrawFlag = theShape.DrawFlag;
            this.circleNum = theShape.circleNum;
        }

        /// <summary>
        /// Overwrites all nine copied values on the target, so any edits made to the shape after
        /// the snapshot was taken are lost for those fields.
        /// </summary>
        public void RestoreParam(HM_SpiralLine theShape)
        {
            theShape.CenterX = this.CenterX;
            theShape.CenterY = this.CenterY;
            theShape.CenterZ = this.CenterZ;
            theShape.Radius = this.Radius;
            theShape.inRadius = this.InnerRadius;
            theShape.Pitch = this.Pitch;
            theShape.SpiralAngle = this.SpiralAngle;
            theShape.DrawFlag = this.DrawFlag;
            theShape.circleNum = this.circleNum;
        }
    }
}
