using System;
using System.Collections.Generic;
using lorderia = Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using Lorderia.Framework.Native;
using System.Runtime.InteropServices;
using Lorderia.Framework.Serialize;
using System.IO;
using System.Drawing;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// Represents hatch pattern.
    /// </summary>
    [Serializable]
    public abstract class HatchPattern : IBinarySerializable
    {
        private bool applySmoothing;

        protected int tag;

        /// <summary>
        /// Gets or sets the number that tells the patterns of one shape apart.
        /// </summary>
        public virtual int TagID
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Gets Hatch style.
        /// </summary>
        public abstract HatchingStyle Style { get; }

        /// <summary>
        /// Create a copy of the current pattern.
        /// </summary>
        /// <returns>
        /// A copy of the current pattern.
        /// </returns>
        public abstract HatchPattern Clone();

        /// <summary>
        /// Returns true if supplied hatch pattern properties
        /// are same as that of this instance.
        /// </summary>
        /// <param name="hatchPattern">
        /// Hatch pattern to compare to this instance.
        /// </param>
        public abstract bool IsPatternEqual(HatchPattern hatchPattern);

        /// <summary>
        /// Scales the current pattern by the specified factor.
        /// </summary>
        /// <param name="scaleFactor">
        /// Scale factor.
        /// </param>
        public abstract void Scale(float scaleFactor);

        /// <summary>
        /// Gets or sets whether to properly hatch even
        /// if there is self intersection.
        /// </summary>
        public bool ApplySmoothing
        {
            get { return applySmoothing; }
            set { applySmoothing = value; }
        }

        #region Internal Methods

        /// <summary>
        /// Internal entry point; derived patterns change the output by overriding
        /// GenerateHatchData.
        /// </summary>
        internal float[] getHatchData(IEnumerable<lorderia.LorderiaShape> shapes)
        {
            return GenerateHatchData(shapes);
        }       

        /// <summary>
        /// Uses shared native state: ClearAll wipes it first, boundaries and pattern are loaded,
        /// and the state is cleared again, so calls must not overlap across threads.
        /// </summary>
        protected virtual float[] GenerateHatchData(IEnumerable<Shapes.LorderiaShape> boundaryShapes)
        {
            Shapes.LorderiaShape boundaryShape = null;

            HatchNativeMethods.ClearAll();
            foreach (Shapes.LorderiaShape shape in boundaryShapes)
            {
                boundaryShape = shape;
                // All boundary shapes are added before the pattern, which is added last.
                HatchUtil.AddBoundaryShape(boundaryShape);
            }
            HatchUtil.AddHatchPattern(this);
            int dataLength = 0;
            IntPtr ptr = IntPtr.Zero;
            if (this.ApplySmoothing)
            {
                ptr = HatchNativeMethods.DoHatchInFloats(ref dataLength);
            }
            else
            {
                ptr = HatchNativeMethods.DoHatchInFloatsWithoutPolylineSmoothing(ref dataLength);
            }
            // dataLength comes from the native call; the buffer is copied into managed memory
            // before the native block is freed by DeleteHatchData.
            float[] result = new float[dataLength];
            Marshal.Copy(ptr, result, 0, dataLength);
            HatchNativeMethods.DeleteHatchData(ptr);
            HatchNativeMethods.ClearAll();

            return result;
        }

        /// <summary>
        /// Hatches the closed outlines through the native library and returns the hatch lines as
        /// start and end point pairs.
        /// </summary>
        public virtual List<PointF> GenerateHatchData(List<List<lorderia.LorderiaPoint>> outlinePolys)
        {
            List<lorderia.LorderiaShape> boundaryShapes = new List<lorderia.LorderiaShape>();
            foreach (List<lorderia.LorderiaPoint> outline in outlinePolys)
            {
                lorderia.LorderiaPolyline polyline = new lorderia.LorderiaPolyline();
                polyline.Vertices = outline;
                polyline.Closed = true;
                boundaryShapes.Add(polyline);
            }
            // The stream holds relative moves (40) and lines (41) of 3 values and arcs (42) of 5;
            // a negative code ends it.
            float[] data = getHatchData(boundaryShapes);
            List<PointF> points = new List<PointF>();
            float x = 0, y = 0;
            for (int i = 0; i + 2 < data.Length && data[i] >= 0; i += (int)data[i] == 42 ? 5 : 3)
            {
                if ((int)data[i] == 41)
                {
                    points.Add(new PointF(x, y));
                    points.Add(new PointF(x + data[i + 1], y + data[i + 2]));
                }
                if ((int)data[i] != 42)
                {
                    x += data[i + 1];
                    y += data[i + 2];
                }
            }
            return points;
        }

        #endregion
        #region IBinarySerializable Members

        /// <summary>
        /// Serializes to a binary stream.
        /// </summary>
        /// <param name="writer">
        /// Binary stream.
        /// </param>
        /// <param name="serializeVersion">
        /// File version.
        /// </param>
        public abstract void Serialize(BinaryWriter writer, float serializeVersion);

        /// <summary>
        /// DeSerializes data from a binary stream.
        /// </summary>
        /// <param name="reader">
        /// Binary stream.
        /// </param>
        /// <param name="deserializeVersion">
        /// File version.
        /// </param>
        public abstract void Deserialize(BinaryReader reader, float deserializeVersion);

        #endregion
    }
}
