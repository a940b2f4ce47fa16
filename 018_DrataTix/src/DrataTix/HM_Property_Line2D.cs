/*
 * Takes a snapshot of a line segment's start and end points, plus the separate vision start and
 * end points, as plain float fields so the shape can be put back later. The constructor captures
 * the values and RestoreParam writes them back onto a shape. Nothing is linked between the two
 * calls except these twelve numbers.
 */
using System;
using AForge.Imaging.Filters;
using AForge;

namespace DrataTix
{
    //保存线段基本控制数据，以便恢复；
    [Serializable]
    public class HM_Property_Line2D
    {
        /// <summary>
        /// Copies every coordinate into value-type fields, so later edits to the shape's points do
        /// not change the snapshot.
        /// </summary>
        public HM_Property_Line2D(HM_Line2D theShape)
        {
            StartX = theShape.StartPoint.X;
            StartY = theShape.StartPoint.Y;
            StartZ = theShape.StartPoint.Z;

            EndX = theShape.EndPoint.X;
            EndY = theShape.EndPoint.Y;
            EndZ = theShape.EndPoint.Z;

            StartX_Vision = theShape.StartPoint_Vision.X;
            StartY_Vision = theShape.StartPoint_Vision.Y;
            StartZ_Vision = theShape.StartPoint_Vision.Z;

            EndX_Vision = theShape.EndPoint_Vision.X;
            EndY_Vision = theShape.EndPoint_Vision.Y;
            EndZ_Vision = theShape.EndPoint_Vision.Z;
        }

        private float StartX;
        private float StartY;
        private float StartZ;
        private float EndX;
        private float EndY;
        private float EndZ;

        /// <summary>
        /// The vision points are kept apart from the main endpoints and restored to their own
        /// properties.
        /// </summary>
        private float StartX_Vision;
        private float StartY_Vision;
        private float StartZ_Vision;
        private float EndX_Vision;
        private float EndY_Vision;
        private float EndZ_Vision;

        /// <summary>
        /// Overwrites all twelve coordinates of the given shape with the stored values. It can
        /// restore a different HM_Line2D instance than the one that was captured.
        /// </summary>
        public void RestoreParam(HM_Line2D theShape)
        {
            theShape.StartPoint.X = StartX;
            theShape.StartPoint.Y = StartY;
            theShape.StartPoint.Z = StartZ;

            theShape.EndPoint.X = EndX;
            theShape.EndPoint.Y = EndY;
            theShape.EndPoint.Z = EndZ;

            theShape.StartPoint_Vision.X = StartX_Vision;
            theShape.StartPoint_Vision.Y = StartY_Vision;
            theShape.StartPoint_Vision.Z = StartZ_Vision;

            theShape.EndPoint_Vision.X = EndX_Vision;
            theShape.EndPoint_Vision.Y = EndY_Vision;
            theShape.EndPoint_Vision.Z = EndZ_Vision;
        }

    }
}
