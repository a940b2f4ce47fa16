using Ixtador.Framework.Shapes;
using System;
using System.Collections.Generic;

namespace Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables
{
    /// <remarks>
    /// A glyph.
    /// 
    /// </remarks>
    /// <summary> This class holds information about the glyph of fonts.
    /// </summary>
    /// <RefClassDiagram>
    /// <Path>1</Path>
    /// <Level>1</Level>
    /// <Side>R</Side>
    /// </RefClassDiagram>
    internal sealed class Glyph
    {
        /// <summary>
        /// Points of the glyph.
        /// </summary>
        private List<IxtadorPoint> points = new List<IxtadorPoint>();

        /// <summary>
        /// Boolean instance saying whether point is a 'ON' point or a 'OFF' point.
        /// 'On' Points are the points that start and end of the curve.
        /// 'Off' points are the points which control the curve.
        /// </summary>
        private List<bool> pointsOnCurve;

        /// <summary>
        /// End of contours (of a character).
        /// </summary>
        private int[] endOfContours;

        /// <summary>
        /// Bounding box.
        /// </summary>
        private int[] boundingBox;

        /// <summary>
        /// TransformationMatrix tranformationMatrix.
        /// </summary>
        private TransformationMatrix tranformationMatrix;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="boundingBox"> bounading box.</param>
        /// <param name="px"> Points in x axis.</param>
        /// <param name="py"> Points in y axis.</param>
        /// <param name="pointsOnCurve"> Boolean values represneting whether points 'on' or 'OFF'.</param>
        /// <param name="endOfContours"> End of contours.</param>
        /// <param name="transformationMatrix"> transformationMatrix.</param>
        public Glyph(int[] boundingBox, int[] px, int[] py, List<bool> pointsOnCurve, int[] endOfContours, TransformationMatrix transformationMatrix)
        {
            this.boundingBox = boundingBox;
            // px and py must have the same length. A py shorter than px throws, and any extra py
            // values are ignored.
            for (int index = 0; index < px.Length; index++)
            {
                points.Add(new IxtadorPoint(px[index], py[index]));
            }
            // The flag and contour lists are stored by reference, not copied, so later changes by
            // the caller show through.
            this.pointsOnCurve = pointsOnCurve;
            // Each entry is the index of the last point in a contour, as in the TrueType glyf
            // table. For example, {3, 7} describes two contours made of points 0 to 3 and 4 to 7.
            this.endOfContours = endOfContours;
            tranformationMatrix = transformationMatrix;
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <returns> Bounding box.</returns>
        public int[] GetBoundingBox()
        {
            // The array is the caller's own, returned as is. CompoundGlyph reads it as minX, minY,
            // maxX, maxY.
            return this.boundingBox;
        }

        /// <summary>
        /// Gets the transformation matrix.
        /// </summary>
        /// <returns> Transformation matrix.</returns>
        public TransformationMatrix GetTransformationMatrix()
        {
            return this.tranformationMatrix;
        }

        /// <summary>
        /// Gets the points.
        /// </summary>
        /// <returns> points.</returns>
        public IList<IxtadorPoint> GetPoints()
        {
            return this.points;
        }

        /// <summary>
        /// Gets the points on curve.
        /// </summary>
        /// <returns> points on curve.</returns>
        public IList<bool> GetPointsOnCurves()
        {
            return this.pointsOnCurve;
        }

        /// <summary>
        /// Gets the end of each contours.
        /// </summary>
        /// <returns> End of contours.</returns>
        public int[] GetEndOfContours()
        {
            return this.endOfContours;
        }
    }
}
