using System.Linq;
using System.IO;

namespace Ixtador.Framework.Barcode
{
    /// <summary>
    /// This class represents the barcode hatch pattern that uses circle array as base shape.
    /// </summary>
    public partial class CircleBarcodeHatchPattern : BarcodeHatchPattern
    {
        /// <summary>
        /// The radius of the circle base shape.
        /// </summary>
        private float circleRadius;

        /// <summary>
        /// Initializes a new instance of the CircleBarcodeHatchPattern class.
        /// </summary>
        /// <param name="circleRadius">The radius of the circle base shape</param>
        public CircleBarcodeHatchPattern(float circleRadius)
        {
            this.circleRadius = circleRadius;
            // A new pattern is marked dirty so that any geometry derived from it is rebuilt.
            this.SetDirty(true);
        }

        /// <summary>
        /// Gets or sets the radius of the circle base shape.
        /// </summary>
        public float CircleRadius
        {
            get { return circleRadius; }
            set
            {
                // Setting the same radius again does not mark the pattern dirty.
                if (circleRadius != value)
                {
                    this.SetDirty(true);
                    circleRadius = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the hatch pattern is a serialized hatch pattern or not.
        /// </summary>
        public override BarcodeHatchPatternType BarcodeHatchPatternType
        {
            get { return BarcodeHatchPatternType.Circle; }
        }

        /// <summary>
        /// Serializes the CircleBarcodeHatchPattern into a binary stream
        /// </summary>
        /// <param name="writer">The BinaryWriter for serialize output</param>
        /// <param name="serializeVersion">The serialization version</param>
        /// <remarks>Only the const data is serialized including its circle radiu.</remarks>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // Only the radius is written, as one float; Deserialize must read the same single
            // value in the same order.
            writer.Write(this.circleRadius);
        }

        /// <summary>
        /// Deserializes the CircleBarcodeHatchPattern from a binary stream
        /// </summary>
        /// <param name="reader">The BinaryReader for deserialize input</param>
        /// <param name="deserializeVersion">The deserialization version</param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            circleRadius = reader.ReadSingle();
            // Deserialize always marks the pattern dirty, even if the radius it reads is
            // unchanged.
            this.SetDirty(true);
        }

        /// <summary>
        /// Scales the circle barcode hatch pattern geometry by a specified scale factor.
        /// </summary>
        /// <param name="scaleFactor">The factor by which to increase or decrease the size of the Hatch Pattern</param>
        public override void Scale(float scaleFactor)
        {
            // Example: a radius of 0.5 scaled by 2 becomes 1.0. A factor of 0 collapses the radius
            // to 0.
            circleRadius *= scaleFactor;
            this.SetDirty(true);
        }

        /// <summary>
        /// Creates a deep copy of the CircleBarcodeHatchPattern.
        /// </summary>
        /// <returns>A clone of circle Barcode Hatch Pattern</returns>
        public override BarcodeHatchPattern Clone()
        {
            // The new clone gets its radius through Copy, so Clone and Copy always carry the same
            // fields.
            var clonedHatchPattern = new CircleBarcodeHatchPattern();
            clonedHatchPattern.Copy(this);
            clonedHatchPattern.SetDirty(true);
            return clonedHatchPattern;
        }

        /// <summary>
        /// Copies the hatch pattern data from source.
        /// </summary>
        /// <param name="source">The source hatch pattern</param>
        public override void Copy(BarcodeHatchPattern source)
        {
            // The source must be a CircleBarcodeHatchPattern. A null source or a pattern of any
            // other type makes the cast return null, and reading its radius then throws a
            // NullReferenceException.
            CircleBarcodeHatchPattern sourceBarcodeHatchPattern = (source as CircleBarcodeHatchPattern);
            this.circleRadius = sourceBarcodeHatchPattern.circleRadius;
            this.SetDirty(true);
        }
    }
}
