using System.IO;

namespace Lorderia.Framework.Serialize
{
    /// <summary>
    /// Provide binary serializable interface for reading and writing objects to data stream.
    /// </summary>
    public interface IBinarySerializable
    {
        /// <summary>
        /// Binary serializing writer function, object will write to 
        /// data stream if this function being called.
        /// </summary>
        /// <param name="writer">Binary writer to write data.</param>
        void Serialize(BinaryWriter writer, float serializeVersion);

        /// <summary>
        /// Binary deserializing reader function, object read from 
        /// data stream if this function being called.
        /// </summary>
        /// <param name="reader">Binary reader to read data.</param>
        void Deserialize(BinaryReader reader, float deserializeVersion);
    }
}
