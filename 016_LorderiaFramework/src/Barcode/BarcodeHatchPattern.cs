using System.Linq;
using System.IO;

namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// This base class is the abstract class for all hatch patterns in barcode serialization.
    /// </summary>
    public abstract class BarcodeHatchPattern
    {
        /// <summary>
        /// The dirty flag starts false, but derived classes set it on every change, including
        /// construction, cloning and copying.
        /// </summary>
        private bool isDirty = false;

        /// <summary>
        /// Gets a value indicating whether the hatch pattern is a serialized hatch pattern or not.
        /// </summary>
        public abstract BarcodeHatchPatternType BarcodeHatchPatternType { get; }

        /// <summary>
        /// Serializes the object into a binary stream
        /// </summary>
        /// <param name="writer">The BinaryWriter for serialize output</param>
        /// <param name="serializeVersion">The serialization version</param>
        public abstract void Serialize(BinaryWriter writer, float serializeVersion);

        /// <summary>
        /// Deserializes the object from a binary stream
        /// </summary>
        /// <param name="reader">The BinaryReader for deserialize input</param>
        /// <param name="deserializeVersion">The deserialization version</param>
        public abstract void Deserialize(BinaryReader reader, float deserializeVersion);

        /// <summary>
        /// Scales the barcode hatch pattern geometry by a specified scale factor.
        /// </summary>
        /// <param name="scaleFactor">The factor by which to increase or decrease the size of the Hatch Pattern</param>
        public abstract void Scale(float scaleFactor);

        /// <summary>
        /// Creates a deep copy of the Barcode Hatch Pattern instance.
        /// </summary>
        /// <returns>A clone of Barcode Hatch Pattern</returns>
        public abstract BarcodeHatchPattern Clone();

        /// <summary>
        /// Copies the hatch pattern data from source.
        /// </summary>
        /// <param name="source">The source hatch pattern</param>
        public abstract void Copy(BarcodeHatchPattern source);

        /// <summary>
        /// Gets a value indicating whether the pattern has changed or not.
        /// </summary>
        /// <returns>The dirty flag</returns>
        internal bool GetBarcodeIsHatch()
        {
            return this.isDirty;
        }

        /// <summary>
        /// Sets a value indicating whether the pattern has changed or not .
        /// </summary>
        /// <param name="value">The dirty flag</param>
        internal void SetBarcodeHatch(bool value)
        {
            this.isDirty = value;
        }
    }
}
