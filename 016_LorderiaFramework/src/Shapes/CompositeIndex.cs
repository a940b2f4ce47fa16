/*
 * Holds a layer index and a shape index and writes them to a binary stream as two Int32 values,
 * layer first.
 */
using System;
using System.IO;
using Lorderia.Framework.Serialize;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// 图层索引与图元索引
    /// </summary>
    [Serializable]
    public class CompositeIndex : IBinarySerializable
    {
        private int layerIndex;
        private int shapeIndex;

        /// <summary>
        /// Leaves both indexes at 0.
        /// </summary>
        public CompositeIndex()
        {
        }

        public CompositeIndex(int layerIndex, int shapeIndex)
        {
            this.layerIndex = layerIndex;
            this.shapeIndex = shapeIndex;
        }

        /// <summary>
        /// Reads in the same order Serialize writes; the version argument is not consulted, so
        /// every version uses this eight-byte layout.
        /// </summary>
        public void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            layerIndex = reader.ReadInt32();
            shapeIndex = reader.ReadInt32();
        }

        public void Serialize(BinaryWriter writer, float serializeVersion)
        {
            writer.Write(layerIndex);
            writer.Write(shapeIndex);
        }

        public int LayerIndex
        {
            get { return layerIndex; }
            set { layerIndex = value; }
        }

        public int ShapeIndex
        {
            get { return shapeIndex; }
            set { shapeIndex = value; }
        }
    }
}
