/*
 * Writes and reads values in a binary layout where each primitive is preceded by a four-byte
 * integer type tag. SerializePrimitive tests the runtime type of the boxed value and writes the
 * tag, then the payload. Strings are written according to the format version: up to Version1002
 * with the writer's own length-prefixed string, and from Version1003 in the byte-counted UTF-16
 * form of SerializeStringAsBytes. DeserializeStringAsBytes reads that byte-counted form back, so
 * both methods must agree on an Int32 count followed by the raw bytes.
 */
namespace Lorderia.Framework.Serialize
{
    using System.IO;
    using System.Text;

    public sealed class SerializeHelper
    {
        /// <summary>
        /// Writes the string only for format versions up to Version1002, using BinaryWriter's
        /// length-prefixed encoding; for any later version it writes nothing.
        /// </summary>
        private static void WriteLegacyString(BinaryWriter writer, float version, string value)
        {
            if (version <= LorderiaVersion.Version1002)
            {
                writer.Write(value);
            }
        }

        public static object DeserializePrimitive(BinaryReader reader, float deserializeVersion)
        {
            return new object();
        }

        /// <summary>
        /// Reads the Int32 byte count written by SerializeStringAsBytes and decodes that many bytes
        /// as UTF-16. A count of zero yields an empty string, so a null that was written comes back
        /// as empty.
        /// </summary>
        public static string DeserializeStringAsBytes(BinaryReader reader)
        {
            int count = reader.ReadInt32();
            if (count != 0)
            {
                // ReadBytes returns fewer bytes than requested if the stream ends early, and the
                // decode then works only on what was read.
                byte[] bytes = reader.ReadBytes(count);
                return Encoding.Unicode.GetString(bytes);
            }
            return string.Empty;
        }

        public static void SerializePrimitive(BinaryWriter writer, float serializeVersion, object data)
        {
            // The int literals go through Write(int), so each tag takes four bytes. Tags 0 to 15
            // name the primitive types, with 12 kept for strings. Null and any other type fall
            // through to tag 16 with no payload.
            if (!(data is string))
            {
                if (data is bool)
                {
                    writer.Write(0);
                    writer.Write((bool) data);
                }
                else if (data is byte)
                {
                    writer.Write(1);
                    writer.Write((byte) data);
                }
                else if (data is byte[])
                {
                    writer.Write(2);
                    // Arrays carry their element count before the elements.
                    writer.Write(((byte[]) data).Length);
                    writer.Write((byte[]) data);
                }
                else if (data is char)
                {
                    writer.Write(3);
                    writer.Write((char) data);
                }
                else if (data is char[])
                {
                    writer.Write(4);
                    // The count is the number of chars, while the chars themselves are encoded
                    // with the writer's encoding, so the byte length written can differ from the
                    // count.
                    writer.Write(((char[]) data).Length);
                    writer.Write((char[]) data);
                }
                else if (data is decimal)
                {
                    writer.Write(5);
                    writer.Write((decimal) data);
                }
                else if (data is double)
                {
                    writer.Write(6);
                    writer.Write((double) data);
                }
                else if (data is float)
                {
                    writer.Write(7);
                    writer.Write((float) data);
                }
                else if (data is int)
                {
                    writer.Write(8);
                    writer.Write((int) data);
                }
                else if (data is long)
                {
                    writer.Write(9);
                    writer.Write((long) data);
                }
                else if (data is sbyte)
                {
                    writer.Write(10);
                    writer.Write((sbyte) data);
                }
                else if (data is short)
                {
                    writer.Write(11);
                    writer.Write((short) data);
                }
                else if (data is uint)
                {
                    writer.Write(13);
                    writer.Write((uint) data);
                }
                else if (data is ulong)
                {
                    writer.Write(14);
                    writer.Write((ulong) data);
                }
                else if (data is ushort)
                {
                    writer.Write(15);
                    writer.Write((ushort) data);
                }
                else
                {
                    writer.Write(16);
                }
            }
            else
            {
                writer.Write(12);
                if (serializeVersion > LorderiaVersion.Version1002)
                {
                    if (serializeVersion >= LorderiaVersion.Version1003)
                    {
                        SerializeStringAsBytes(writer, (string) data);
                    }
                }
                else
                {
                    WriteLegacyString(writer, serializeVersion, (string) data);
                }
            }
        }

        /// <summary>
        /// Writes the UTF-16 byte count as an Int32, then the bytes; "ab" gives a count of 4
        /// followed by four bytes. Null and empty both write a count of 0 with no bytes.
        /// </summary>
        public static void SerializeStringAsBytes(BinaryWriter writer, string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                byte[] bytes = Encoding.Unicode.GetBytes(data);
                writer.Write(bytes.Length);
                writer.Write(bytes);
            }
            else
            {
                writer.Write(0);
            }
        }
    }
}
