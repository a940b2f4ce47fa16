using System;
using System.IO;
using Ixtador.Framework;
using Ixtador.Framework.Graphics;

namespace Ixtador.Framework.Shapes
{
    /// <summary>
    /// Addresses a shape by its layer position and its position inside that layer. Both values are
    /// plain indexes with no range check here, so a stale pair can point at a different shape after
    /// layers or shapes are reordered.
    /// </summary>
    [Serializable]
    public class CompositeIndex : Ixtador.Framework.Serialize.IBinarySerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CompositeIndex(int layerIndex, int shapeIndex)
        {
            this.layerIndex = layerIndex;
            this.shapeIndex = shapeIndex;
        }

        private int layerIndex;
        /// <summary>
        /// Gets or sets the index of the layer containing the shape
        /// </summary>
        public int LayerIndex
        {
            get { return layerIndex; }
            set { layerIndex = value; }
        }

        private int shapeIndex;
        /// <summary>
        /// Gets sets the index of the shape
        /// </summary>
        public int ShapeIndex
        {
            get { return shapeIndex; }
            set { shapeIndex = value; }
        }
        #region IBinarySerializable Members

        /// <summary>
        /// Writes the object to binary
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="serializeVersion"></param>
        public void Serialize(System.IO.BinaryWriter writer, float serializeVersion)
        {
            // Field order is the binary layout: layer first, then shape, each as a 4-byte Int32.
            // Deserialize reads them back in the same order, so the two must change together.
            writer.Write(layerIndex);
            writer.Write(shapeIndex);
        }
        /// <summary>
        /// Reads the object from binary
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="deserializeVersion"></param>
        public void Deserialize(System.IO.BinaryReader reader, float deserializeVersion)
        {
            // The version argument is ignored; the layout is the same in every version.
            layerIndex = reader.ReadInt32();
            shapeIndex = reader.ReadInt32();
        }

        #endregion
    }
}
