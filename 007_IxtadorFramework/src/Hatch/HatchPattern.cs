using System;
using System.Collections.Generic;
using ixtador = Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;
using Ixtador.Framework.Native;
using System.Runtime.InteropServices;
using Ixtador.Framework.Serialize;
using System.IO;

namespace Ixtador.Framework.Hatch
{
    /// <summary>
    /// Represents hatch pattern.
    /// </summary>
    public abstract class HatchPattern : IBinarySerializable
    {
        private bool applySmoothing;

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
        internal float[] GenerateHatch(IEnumerable<ixtador.IxtadorShape> shapes)
        {
            return GenerateHatchData(shapes);
        }       

        /// <summary>
        /// Uses shared native state: ClearAll wipes it first, boundaries and pattern are loaded,
        /// and the state is cleared again, so calls must not overlap across threads.
        /// </summary>
        protected virtual float[] GenerateHatchData(IEnumerable<Shapes.IxtadorShape> boundaryShapes)
        {
            Shapes.IxtadorShape boundaryShape = null;

            HatchNativeMethods.ClearAll();
            foreach (Shapes.IxtadorShape shape in boundaryShapes)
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
