using System.IO;

namespace Ixtador.Framework.Serialize
{
    /// <summary>
    /// Interface to be implemented by classes that are serializable by "their own"
    /// </summary>
    public interface IBinarySerializable
    {
        ///<summary>Serializes itself with the given BinaryWriter.</summary>
        ///<param name="writer">A reference to a BinaryWriter.</param>
        ///<param name="serializeVersion">Version of the serializer</param>
        ///<remarks>                
        /// serializeVersion:
        /// 1.0    First version
        /// 1.1    IxtadorManager related changes. Shape properties are serialized linearly if the PropertyType is an enum
        ///        instead sending the Boolean.Value property struct as struct
        ///        
        /// </remarks>    
        void Serialize(BinaryWriter writer, float serializeVersion);

        ///<summary>Deserializes itself with the given BinaryReader.</summary>
        ///<param name="reader">A reference to a BinaryReader.</param>
        ///<param name="deserializeVersion">Stream version during deserialization</param>
        ///<remarks>                
        /// serializeVersion:
        /// 1.0    First version
        /// 1.1    IxtadorManager related changes. Shape properties are serialized linearly if the PropertyType is an enum
        ///        instead sending the Boolean.Value property struct as struct        
        ///        
        /// </remarks>    
        void Deserialize(BinaryReader reader, float deserializeVersion);
    }
}
