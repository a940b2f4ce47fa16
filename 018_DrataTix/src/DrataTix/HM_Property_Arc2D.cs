/*
 * Captures an HM_Arc2D's centre coordinates, radius, sweep angle and start angle at construction,
 * and writes them back to a shape through RestoreParam.
 */
using System;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// Snapshot of an arc's centre, radius and angles. The two LorderiaPoint fields are never captured
    /// or restored.
    /// </summary>
    [Serializable]
    
    public class HM_Property_Arc2D
    {
        private float CenterX;
        private float CenterY;
        private float CenterZ;
        private double radius;
        private LorderiaPoint centerPoint1 = new LorderiaPoint();
        private LorderiaPoint majorAxisEndPt1 = new LorderiaPoint();
        private double sweepAngle;
        private double StartAngle;

        /// <summary>
        /// The angles are stored as doubles exactly as the shape returns them.
        /// </summary>
        public HM_Property_Arc2D(HM_Arc2D theShape)
        {

            CenterX = theShape.CenterX;
            CenterY = theShape.CenterY;
            CenterZ = theShape.CenterZ;
            radius = theShape.Radius;
            sweepAngle = theShape.SweepAngle;
            StartAngle = theShape.StartAngle;
        }

        /// <summary>
        /// The angles are cast to float on restore, so any precision beyond float is lost. The
        /// centre and radius are written back unchanged.
        /// </summary>
        public void RestoreParam(HM_Arc2D theShape)
        {
            theShape.CenterX = CenterX;
            theShape.CenterY = CenterY;
            theShape.CenterZ = CenterZ;
            theShape.Radius = radius;
            theShape.SweepAngle = (float)sweepAngle;
            theShape.StartAngle = (float)StartAngle;

        }
    }
}
