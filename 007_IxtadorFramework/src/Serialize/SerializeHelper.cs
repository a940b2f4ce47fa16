/*
 * Writes and reads single primitive values in binary, each preceded by an Int32 PrimitiveDataType
 * tag. SerializePrimitive picks the tag from the runtime type and writes the value with
 * BinaryWriter, and DeserializePrimitive reads the tag and dispatches on it. Both sides must be
 * given the same version number, because only strings change with it. Up to 10.02 a string uses
 * BinaryWriter's own length-prefixed format. From 10.03 it is an Int32 byte count followed by
 * UTF-16 bytes.
 */
using System;
using System.Text;
using System.IO;

namespace Ixtador.Framework.Serialize
{
    /// <summary>
    /// Serializer Helper class
    /// </summary>
    public sealed class SerializeHelper
    {
        /// <summary>
        /// Read a string from file if the version number is lower than or equal to 10.02
        /// </summary>
        /// <param name="reader">BinaryReader</param>
        /// <param name="deserializeVersion">Version number</param>
        /// <returns>string data</returns>
        private static string DeserializeStringFromString(BinaryReader reader, float deserializeVersion)
        {
            // Above version 10.02 nothing is read, and the empty string is returned.
            string result = string.Empty;

            if (deserializeVersion <= 10.02f)
            {
                result = reader.ReadString();
            }

            return result;
        }

        /// <summary>
        /// Write a string from file if the version number is lower than or equal to 10.02
        /// </summary>
        /// <param name="writer">BinaryWriter</param>
        /// <param name="serializeVersion">Version number</param>
        /// <param name="data">String value to be serialized</param>
        private static void SerializeStringAsString(BinaryWriter writer, float serializeVersion, string data)
        {
            // Above version 10.02 nothing is written.
            if (serializeVersion <= 10.02f)
            {
                writer.Write(data);
            }
        }

        /// <summary>
        /// Serialize data.
        /// </summary>
        /// <param name="writer">The BinaryWriter that is currently writing out the serialized data.</param>
        /// <param name="serializeVersion">Our serialize version, since serialize code is likely to change over time.</param>
        /// <param name="data">The data to be serialized.</param>
        public static void SerializePrimitive(BinaryWriter writer, float serializeVersion, object data)
        {
            // The is tests match exact boxed types. A null value, a boxed enum or any other type
            // matches none of them and gets only the Unknown tag.
            if (data is string)
            {
                writer.Write((int)PrimitiveDataType.String);

                // A version strictly between 10.02 and 10.03 matches neither branch. Only the tag
                // is written, and DeserializePrimitive with that version reads no payload and
                // returns null.
                if (serializeVersion <= 10.02f)
                {
                    SerializeStringAsString(writer, serializeVersion, (string)data);
                }
                else if (serializeVersion >= 10.03f)
                {
                    SerializeStringAsBytes(writer, (string)data);
                }
            }
            else if (data is int)
            {
                writer.Write((int)PrimitiveDataType.Integer);
                // Numbers use BinaryWriter's fixed-width little-endian forms, which
                // DeserializePrimitive reads back with the matching Read method.
                writer.Write((int)data);
            }
            else if (data is float)
            {
                writer.Write((int)PrimitiveDataType.Float);
                writer.Write((float)data);
            }
            else if (data is double)
            {
                writer.Write((int)PrimitiveDataType.Double);
                writer.Write((double)data);
            }
            else if (data is bool)
            {
                writer.Write((int)PrimitiveDataType.Boolean);
                writer.Write((bool)data);
            }
            else if (data is byte)
            {
                writer.Write((int)PrimitiveDataType.Byte);
                writer.Write((byte)data);
            }
            else if (data is byte[])
            {
                writer.Write((int)PrimitiveDataType.ByteArray);
                // BinaryWriter.Write(byte[]) writes no length, so the count goes first. Three
                // bytes take 4 (tag) + 4 (count) + 3 = 11 bytes.
                writer.Write(((byte[])data).Length);
                writer.Write((byte[])data);
            }
            else if (data is char)
            {
                writer.Write((int)PrimitiveDataType.Char);
                // A char is encoded with the writer's encoding, so the reader must use the same
                // encoding.
                writer.Write((char)data);
            }
            else if (data is char[])
            {
                writer.Write((int)PrimitiveDataType.CharArray);
                // The prefix counts chars, not bytes. Under a multi-byte encoding the byte size
                // differs, and ReadChars(size) on the other side reads back by char count.
                writer.Write(((char[])data).Length);
                writer.Write((char[])data);
            }
            else if (data is decimal)
            {
                writer.Write((int)PrimitiveDataType.Decimal);
                writer.Write((decimal)data);
            }
            else if (data is Int64)
            {
                writer.Write((int)PrimitiveDataType.Long);
                writer.Write((Int64)data);
            }
            else if (data is sbyte)
            {
                writer.Write((int)PrimitiveDataType.SByte);
                writer.Write((sbyte)data);
            }
            else if (data is Int16)
            {
                writer.Write((int)PrimitiveDataType.Short);
                writer.Write((Int16)data);
            }
            else if (data is UInt32)
            {
                writer.Write((int)PrimitiveDataType.UInteger);
                writer.Write((UInt32)data);
            }
            else if (data is UInt64)
            {
                writer.Write((int)PrimitiveDataType.ULong);
                writer.Write((UInt64)data);
            }
            else if (data is UInt16)
            {
                writer.Write((int)PrimitiveDataType.UShort);
                writer.Write((UInt16)data);
            }
            else
            {
                // No payload follows the Unknown tag, and the reader's default case consumes none.
                writer.Write((int)PrimitiveDataType.Unknown);
                // We should not reach here under normal circumstances.
            }
        }

        /// <summary>
        /// Deserialize data.
        /// </summary>
        /// <param name="reader">The BinaryReaaer that is currently reading in the serialized data.</param>
        /// <param name="deserializeVersion">Our serialize version, since serialize code is likely to change over time.</param>
        /// <returns>The serialize data.</returns>
        public static object DeserializePrimitive(BinaryReader reader, float deserializeVersion)
        {
            object data = null;

            // The cast accepts any Int32. Values with no matching case fall to default and produce
            // null.
            PrimitiveDataType dataType = (PrimitiveDataType)reader.ReadInt32();
            switch (dataType)
            {
                case PrimitiveDataType.Integer:
                    {
                        data = reader.ReadInt32();
                        break;
                    }
                case PrimitiveDataType.Float:
                    {
                        data = reader.ReadSingle();
                        break;
                    }
                case PrimitiveDataType.Double:
                    {
                        data = reader.ReadDouble();
                        break;
                    }
                case PrimitiveDataType.String:
                    {
                        // The reader has to follow the same version boundaries as
                        // SerializePrimitive, or the string bytes are misread.
                        if (deserializeVersion <= 10.02f)
                        {
                            data = DeserializeStringFromString(reader, deserializeVersion);
                        }
                        else if (deserializeVersion >= 10.03f)
                        {
                            data = DeserializeStringAsBytes(reader);
                        }
                        break;
                    }
                case PrimitiveDataType.Boolean:
                    {
                        data = reader.ReadBoolean();
                        break;
                    }
                case PrimitiveDataType.Byte:
                    {
                        data = reader.ReadByte();
                        break;
                    }
                case PrimitiveDataType.ByteArray:
                    {
                        // The size is taken from the stream as written. ReadBytes returns a
                        // shorter array if the stream ends early.
                        int size = reader.ReadInt32();
                        data = reader.ReadBytes(size);
                        break;
                    }
                case PrimitiveDataType.Char:
                    {
                        data = reader.ReadChar();
                        break;
                    }
                case PrimitiveDataType.CharArray:
                    {
                        // The count is in chars and is read with the reader's encoding, which
                        // mirrors the writer.
                        int size = reader.ReadInt32();
                        data = reader.ReadChars(size);
                        break;
                    }
                case PrimitiveDataType.Decimal:
                    {
                        data = reader.ReadDecimal();
                        break;
                    }
                case PrimitiveDataType.Long:
                    {
                        data = reader.ReadInt64();
                        break;
                    }
                case PrimitiveDataType.SByte:
                    {
                        data = reader.ReadSByte();
                        break;
                    }
                case PrimitiveDataType.Short:
                    {
                        data = reader.ReadInt16();
                        break;
                    }
                case PrimitiveDataType.UInteger:
                    {
                        data = reader.ReadUInt32();
                        break;
                    }
                case PrimitiveDataType.ULong:
                    {
                        data = reader.ReadUInt64();
                        break;
                    }
                case PrimitiveDataType.UShort:
                    {
                        data = reader.ReadUInt16();
                        break;
                    }
                default:
                    {
                        // Unknown and unrecognized tags give null and consume no further bytes.
                        data = null;
                        break;
                    }
            }
            return data;
        }

        /// <summary>
        /// Null and empty strings both write a zero count, so a null string comes back as an empty
        /// one. For example, "ab" is written as the count 4 followed by its 4 UTF-16 bytes.
        /// </summary>
        public static void SerializeStringAsBytes(BinaryWriter writer, string data)
        {
            if (String.IsNullOrEmpty(data))
            {
                writer.Write(0);
                return;
            }

            // Encoding.Unicode is UTF-16 little-endian, and GetBytes adds no byte-order mark, so
            // the count equals the encoded bytes exactly.
            byte[] stringBytes = Encoding.Unicode.GetBytes(data);
            writer.Write(stringBytes.Length);
            writer.Write(stringBytes);
        }

        public static string DeserializeStringAsBytes(BinaryReader reader)
        {
            // A zero count returns early without reading. A negative count makes ReadBytes throw
            // ArgumentOutOfRangeException.
            int stringSize = reader.ReadInt32();
            if (stringSize == 0)
            {
                return string.Empty;
            }
            byte[] stringBytes = reader.ReadBytes(stringSize);

            return Encoding.Unicode.GetString(stringBytes);
        }
    }
}
