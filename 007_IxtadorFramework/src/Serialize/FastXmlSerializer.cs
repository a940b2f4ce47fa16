/*
 * Wraps FastXmlWrite and FastXmlRead behind overloads for strings, streams, text writers and XML
 * writers. Instance methods use the type given to the constructor, while the static generic
 * methods use typeof(T). All serialize overloads end in a FastXmlWrite.Write call: a string result
 * goes through StringWriter, then a TextWriter or Stream is wrapped in a tab-indented
 * XmlTextWriter. All deserialize overloads end in FastXmlRead.Read: a string goes through
 * StringReader, and streams and text readers are wrapped in an XmlTextReader with XmlResolver set
 * to null. Caller-supplied XmlWriter and XmlReader instances are passed through unchanged, with
 * their own settings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Ixtador.Framework.Serialize
{
    /// <summary>
    /// FastXmlSerializer is a class that has serialize functionality for our object model.
    /// The functionality is similar to XmlSerializer in the .Net framework.
    /// </summary>
    /// <example>
    /// Sample Usage:
    ///		FastXmlSerializer serializer = new FastXmlSerializer(Type.GetType("User"));
    ///		string xmlText = serializer.Serialize(userObj);
    /// </example>
    public class FastXmlSerializer
    {
        #region Private variables

        /// <summary>
        /// Contains the type information about the object to be serialized/
        /// </summary>
        private Type m_valueType;

        #endregion


        #region Constructor

        /// <summary>
        /// Serialize constructor
        /// </summary>
        /// <param name="type">Object type</param>
        public FastXmlSerializer(Type type)
        {
            // This type is the only state the instance holds. It is passed unchecked to every
            // FastXmlWrite and FastXmlRead created here, so one instance can be reused for any
            // number of calls on the same type.
            m_valueType = type;
        }

        #endregion

        #region FastXmlSerializer.Serialize - Non Static Method

        /// <summary>
        /// Serializes the valueToSerialize into a XML string representation.
        /// </summary>
        /// <param name="valueToSerialize">Value to serialize</param>
        /// <returns>XML string of the object.</returns>
        public string Serialize(object valueToSerialize)
        {
            // The null callback is passed down unchanged, and FastXmlWrite decides what a missing
            // callback means.
            return Serialize(valueToSerialize, null);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a XML string representation.
        /// </summary>
        /// <param name="valueToSerialize">Value to serialize</param>
        /// <param name="canSerialize">Callback for conditional serialization</param>
        /// <returns>XML string of the object.</returns>
        public string Serialize(object valueToSerialize, PropertySerializationCallback canSerialize)
        {
            // The StringWriter uses the invariant culture for any culture-dependent text it
            // formats, and its contents become the returned string.
            StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            Serialize(stringWriter, valueToSerialize, canSerialize);
            return stringWriter.ToString();
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <param name="stream">The output stream</param>
        /// <param name="valueToSerialize">Value to serialize</param>
        public void Serialize(Stream stream, object valueToSerialize)
        {
            this.Serialize(stream, valueToSerialize, null);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <param name="stream">The output stream</param>
        /// <param name="valueToSerialize">Value to serialize</param>
        /// <param name="canSerialize">Callback for conditional serialization</param>
        public void Serialize(Stream stream, object valueToSerialize, PropertySerializationCallback canSerialize)
        {
            // A null encoding makes XmlTextWriter write UTF-8 to the stream and leave the encoding
            // attribute out of any XML declaration.
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stream, null);
            // Indented output with one tab per nesting level. The same three settings are repeated
            // in every overload that builds its own XmlTextWriter.
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.Indentation = 1;
            xmlTextWriter.IndentChar = '\t';

            // This method neither flushes nor closes the XmlTextWriter or the stream. The stream
            // stays under the caller's control.
            Serialize(xmlTextWriter, valueToSerialize, canSerialize);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <param name="textWriter">The output text stream</param>
        /// <param name="valueToSerialize">Value to serialize</param>
        public void Serialize(TextWriter textWriter, object valueToSerialize)
        {
            this.Serialize(textWriter, valueToSerialize, null);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <param name="textWriter">The output text stream</param>
        /// <param name="valueToSerialize">Value to serialize</param>
        /// <param name="canSerialize">Callback for conditional serialization.</param>
        public void Serialize(TextWriter textWriter, object valueToSerialize, PropertySerializationCallback canSerialize)
        {
            // Over a TextWriter, the output encoding comes from that writer rather than being
            // chosen here.
            XmlTextWriter xmlTextWriter = new XmlTextWriter(textWriter);
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.Indentation = 1;
            xmlTextWriter.IndentChar = '\t';
            Serialize(xmlTextWriter, valueToSerialize, canSerialize);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <param name="xmlWriter">The XML writer to write the serialized object XML.</param>
        /// <param name="valueToSerialize">Value to serialize.</param>
        public void Serialize(XmlWriter xmlWriter, object valueToSerialize)
        {
            this.Serialize(xmlWriter, valueToSerialize, null);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <param name="xmlWriter">The XML writer to write the serialized object XML.</param>
        /// <param name="valueToSerialize">Value to serialize.</param>
        /// <param name="canSerialize">Callback for conditional serialization.</param>
        public void Serialize(XmlWriter xmlWriter, object valueToSerialize, PropertySerializationCallback canSerialize)
        {
            // A new FastXmlWrite is created on every call, bound to the type stored by the
            // constructor rather than the runtime type of valueToSerialize.
            FastXmlWrite xmlWrite = new FastXmlWrite(m_valueType);
            xmlWrite.Write(xmlWriter, valueToSerialize, canSerialize);
        }

        #endregion
        #region FastXmlSerializer.Deserialize - Non Static Method

        /// <summary>
        /// Deserializes a XML string into a object of specified type.
        /// </summary>
        /// <param name="xmlValueToDeserialize">The XML string that contains the object data.</param>
        /// <returns>Object containing the xmlValueToDeserialize XML string.</returns>
        public object Deserialize(string xmlValueToDeserialize)
        {
            // A null string makes StringReader throw ArgumentNullException before any XML is read.
            StringReader stringReader = new StringReader(xmlValueToDeserialize);
            return Deserialize(stringReader);
        }

        /// <summary>
        /// Deserializes the XML input stream to a specified type of object.
        /// </summary>
        /// <param name="stream">The input XML stream.</param>
        /// <returns>Object containing the xmlValueToDeserialize XML string.</returns>
        public object Deserialize(Stream stream)
        {
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            // With no resolver, external resources such as a referenced DTD are not fetched while
            // reading.
            xmlTextReader.XmlResolver = null;
            return Deserialize(xmlTextReader);
        }

        /// <summary>
        /// Deserializes the XML input textReader to a specified type of object.
        /// </summary>
        /// <param name="textReader">The textReader referencing the input XML document.</param>
        /// <returns>Object containing the xmlValueToDeserialize XML string.</returns>

        public object Deserialize(TextReader textReader)
        {
            XmlTextReader xmlTextReader = new XmlTextReader(textReader);
            // This is the same resolver setting as the Stream overload, so both reader paths
            // behave alike.
            xmlTextReader.XmlResolver = null;
            return Deserialize(xmlTextReader);
        }

        /// <summary>
        /// Deserializes the specified xml char stream to a specified type of object.
        /// </summary>
        /// <param name="xmlReader">The XML reader used to deserialize the object.</param>
        /// <returns>Object containing the xmlValueToDeserialize XML string.</returns>
        public object Deserialize(XmlReader xmlReader)
        {
            // The result comes back as object, so instance callers must cast it to the type given
            // at construction.
            FastXmlRead xmlRead = new FastXmlRead(m_valueType);
            return xmlRead.Read(xmlReader);
        }

        #endregion

        
        #region FastXmlSerializer.Serialize - Static Generic Method

        /// <summary>
        /// Serializes the valueToSerialize into a XML string representation.
        /// </summary>
        /// <typeparam name="T">Type of valueToSerialize</typeparam>
        /// <param name="valueToSerialize">value to serialize</param>
        /// <returns>XML string of the object</returns>
        public static string Serialize<T>(T valueToSerialize)
        {
            // The generic overloads pass typeof(T) down. A derived object passed as a base-typed T
            // is therefore written as T.
            return Serialize<T>(valueToSerialize, null);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a XML string representation.
        /// </summary>
        /// <typeparam name="T">Type of valueToSerialize</typeparam>
        /// <param name="valueToSerialize">value to serialize</param>
        /// <param name="canSerialize">callback for conditional serialization</param>
        /// <returns>XML string of the object.</returns>
        public static string Serialize<T>(T valueToSerialize, PropertySerializationCallback canSerialize)
        {
            // This is the generic counterpart of the instance string overload: an
            // invariant-culture StringWriter whose text is returned.
            StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            Serialize<T>(stringWriter, valueToSerialize, canSerialize);
            return stringWriter.ToString();
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <typeparam name="T">Type of valueToSerialize.</typeparam>
        /// <param name="stream">The output stream</param>
        /// <param name="valueToSerialize">Value to serialize</param>
        public static void Serialize<T>(Stream stream, T valueToSerialize)
        {
            Serialize<T>(stream, valueToSerialize, null);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <typeparam name="T">Type of valueToSerialize.</typeparam>
        /// <param name="stream">The output stream</param>
        /// <param name="valueToSerialize">Value to serialize</param>
        /// <param name="canSerialize">Callback for conditional serialization</param>
        public static void Serialize<T>(Stream stream, T valueToSerialize, PropertySerializationCallback canSerialize)
        {
            // As in the instance Stream overload, a null encoding yields UTF-8 output and the
            // stream is not closed here.
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stream, null);
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.Indentation = 1;
            xmlTextWriter.IndentChar = '\t';

            Serialize<T>(xmlTextWriter, valueToSerialize, canSerialize);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <typeparam name="T">Type of valueToSerialize.</typeparam>
        /// <param name="textWriter">The output text stream</param>
        /// <param name="valueToSerialize">Value to serialize</param>
        public static void Serialize<T>(TextWriter textWriter, T valueToSerialize)
        {
            Serialize<T>(textWriter, valueToSerialize, null);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <typeparam name="T">Type of valueToSerialize.</typeparam>
        /// <param name="textWriter">The output text stream</param>
        /// <param name="valueToSerialize">Value to serialize</param>
        /// <param name="canSerialize">Callback for conditional serialization</param>
        public static void Serialize<T>(TextWriter textWriter, T valueToSerialize, PropertySerializationCallback canSerialize)
        {
            // Same tab indentation as the other writer-building overloads, so the generic and
            // instance paths produce identical layout.
            XmlTextWriter xmlTextWriter = new XmlTextWriter(textWriter);
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.Indentation = 1;
            xmlTextWriter.IndentChar = '\t';
            Serialize<T>(xmlTextWriter, valueToSerialize, canSerialize);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <typeparam name="T">Type of valueToSerialize.</typeparam>
        /// <param name="xmlWriter">The XML writer used to write the object XML.</param>
        /// <param name="valueToSerialize">Value to serialize.</param>
        public static void Serialize<T>(XmlWriter xmlWriter, T valueToSerialize)
        {
            Serialize<T>(xmlWriter, valueToSerialize, null);
        }

        /// <summary>
        /// Serializes the valueToSerialize into a Xml string representation.
        /// </summary>
        /// <typeparam name="T">Type of valueToSerialize.</typeparam>
        /// <param name="xmlWriter">The XML writer used to write the object XML.</param>
        /// <param name="valueToSerialize">Value to serialize.</param>
        /// <param name="canSerialize">Callback for conditional serialization.</param>
        public static void Serialize<T>(XmlWriter xmlWriter, T valueToSerialize, PropertySerializationCallback canSerialize)
        {
            // The static T fixes the type here, with no instance state involved.
            FastXmlWrite xmlWrite = new FastXmlWrite(typeof(T));
            xmlWrite.Write(xmlWriter, valueToSerialize, canSerialize);
        }

        #endregion

        #region FastXmlSerializer.Deserialize - Static Generic Method

        /// <summary>
        /// Deserializes the specified string into a object of specified type.
        /// </summary>
        /// <typeparam name="T">Type of return value.</typeparam>
        /// <param name="xmlValueToDeserialize">The XML string that contains the object data.</param>
        /// <returns>Object containing the xmlValueToDeserialize.</returns>
        public static T Deserialize<T>(string xmlValueToDeserialize)
        {
            // This goes through Deserialize<T>(TextReader), which builds an XmlTextReader with a
            // null resolver.
            StringReader stringReader = new StringReader(xmlValueToDeserialize);
            return FastXmlSerializer.Deserialize<T>(stringReader);
        }

        /// <summary>
        /// Deserializes the specified input stream to a specified type of object.
        /// </summary>
        /// <typeparam name="T">Type of return value.</typeparam>
        /// <param name="stream">The input XML stream.</param>
        /// <returns>Object containing the xmlValueToDeserialize XML string.</returns>
        public static T Deserialize<T>(Stream stream)
        {
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            // The resolver is disabled the same way as in the instance Stream overload.
            xmlTextReader.XmlResolver = null;
            return FastXmlSerializer.Deserialize<T>(xmlTextReader);
        }

        /// <summary>
        /// Deserializes the specified textReader to a specified type of object.
        /// </summary>
        /// <typeparam name="T">Type of return value.</typeparam>
        /// <param name="textReader">The textReader referencing the input XML document.</param>
        /// <returns>Object containing the xmlValueToDeserialize XML string.</returns>

        public static T Deserialize<T>(TextReader textReader)
        {
            XmlTextReader xmlTextReader = new XmlTextReader(textReader);
            // The resolver is disabled the same way as in the instance TextReader overload.
            xmlTextReader.XmlResolver = null;
            return FastXmlSerializer.Deserialize<T>(xmlTextReader);
        }

        /// <summary>
        /// Deserializes the specified xml char stream to a specified type of object.
        /// </summary>
        /// <typeparam name="T">Type of return value.</typeparam>
        /// <param name="xmlReader">The XML reader used to deserialize the object.</param>
        /// <returns>Object containing the xmlValueToDeserialize XML string.</returns>
        public static T Deserialize<T>(XmlReader xmlReader)
        {
            FastXmlRead xmlRead = new FastXmlRead(typeof(T));
            // A result that is not a T makes the cast throw InvalidCastException. When T is a
            // value type and Read returns null, the unboxing throws NullReferenceException.
            return (T)xmlRead.Read(xmlReader);
        }

        #endregion
    }
}
