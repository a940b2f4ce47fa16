/*
 * Builds an object of a given type from XML using reflection. Deserialize scans forward to the
 * root element and hands it to ReadObject. ReadObject creates the instance, copies matching
 * attributes into properties, then walks the child nodes. Non-empty children go to ReadElement,
 * empty children that have attributes go to ReadEmptyElement, and text goes to a single text
 * property. Each of those tries a primitive conversion first, then a collection, then a nested
 * object, and recurses back into ReadObject for nested content. Every method moves the same
 * XmlReader cursor, so where one stops reading is where its caller resumes.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Ixtador.Framework.Serialize
{
    sealed class XmlObjectReader
    {
        /// <summary>
        /// Target type given to the constructor; Deserialize uses it for both the root name and the
        /// created instance.
        /// </summary>
        private Type objectType;
        public XmlObjectReader(Type val)
        {
            objectType = val;
        }

        public object Deserialize(XmlReader xmlReader)
        {
            // Elements are skipped until one has exactly the name al.hy returns for the target
            // type, at any depth.
            string rootElementName = al.hy(objectType);

            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element &&
                    xmlReader.Name == rootElementName)
                {
                    return ReadObject(objectType, xmlReader);
                }
            }

            // Reached when the input ends without a matching element, including empty input.
            return null;
        }

        private object ReadObject(Type objType, XmlReader reader)
        {
            // The object is created before any attribute is read, so even an element with no
            // attributes or children returns a non-null instance.
            object obj = al.ir(objType);
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    string name = reader.Name;
                    string value = reader.Value;

                    // The nil marker is matched by its literal qualified name, so it is only
                    // recognised when the document uses the xsi prefix, as XmlObjectWriter writes
                    // it.
                    if (name == "xsi:nil")
                    {
                        // Moves back from the attribute to the element, so IsEmptyElement reports
                        // on the element itself; a self-closing nil element returns null at once.
                        reader.MoveToElement();
                        if (reader.IsEmptyElement)
                        {
                            return null;
                        }
                        // For a nil element with content, nodes are read and discarded up to the
                        // next end tag so the caller resumes after it.
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            { // reading nil data
                                return null;
                            }
                        }
                    }

                    // An attribute is applied only when al.iu gives a property and al.iq reports a
                    // successful conversion; otherwise it is ignored, which also covers namespace
                    // declarations such as xmlns:xsi.
                    PropertyInfo propInfo = al.iu(objType, name);
                    object objValue = null;
                    if (propInfo != null &&
                        al.iq(propInfo.PropertyType, value, out objValue))
                    {
                        propInfo.SetValue(obj, objValue, null);
                    }
                }
                // Returns the cursor from the last attribute to the element, so the following Read
                // steps into the child content.
                reader.MoveToElement();
            }

            // Nested elements are consumed in full by ReadElement or ReadObject, so the first end
            // tag seen here is this object's own closing tag.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string propName = reader.Name;

                    // An empty child with no attributes reaches neither branch and is skipped, so
                    // its property keeps the value set when the object was created.
                    if (!reader.IsEmptyElement)
                    {
                        ReadElement(objType, obj, propName, reader);
                    }
                    else if (reader.HasAttributes)
                    {
                        ReadEmptyElement(objType, obj, propName, reader);
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.NodeType == XmlNodeType.Text)
                {
                    // Text content is stored as a raw string on the property al.iz gives for the
                    // type, with no conversion; if there is none, the text is dropped.
                    string v = reader.Value;
                    PropertyInfo prop = al.iz(objType);
                    if (prop != null)
                    {
                        prop.SetValue(obj, v, null);
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Handles a child element that has content. A simple value is tried first, then a
        /// collection when al.iv gives a property, otherwise a nested object. Elements with no
        /// matching property are skipped to their end tag.
        /// </summary>
        private void ReadElement(Type t, object parent, string propName, XmlReader reader)
        {
            PropertyInfo pi = al.it(t, propName);
            if (pi != null)
            {
                // ReadSimpleValue reads the element's text only for the primitive types it knows;
                // for other types it returns null without moving the reader, so the element can
                // still be read as a collection or an object.
                if (TryReadSimpleValue(parent, pi, reader))
                {
                }
                else
                {
                    PropertyInfo pic = al.iv(t, propName);


                    if (pic != null)
                    {
                        Type childType = null;
                        // Arrays take their item type from GetElementType; other collection types
                        // pass their generic arguments to ak.hf.
                        if (pi.PropertyType.IsArray)
                        {
                            childType = pi.PropertyType.GetElementType();
                        }
                        else
                        {
                            childType = ak.hf(pi.PropertyType.GetGenericArguments());
                        }

                        if (childType != null)
                        {
                            ArrayList items = new ArrayList();

                            // Item elements are recognised by the name al.id gives for the
                            // property. Any other element inside the wrapper is stepped over by
                            // the loop.
                            string ccname = al.id(pi);

                            // Example: an int[] property with wrapper <Items> and item name Item,
                            // reading <Items><Item>1</Item><Item>2</Item></Items>, collects [1, 2]
                            // and stops at </Items>.
                            while (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element &&
                                    reader.Name == ccname)
                                {
                                    // Each item tries the same primitive parse first. A complex
                                    // item is read fully if it has content, or from its attributes
                                    // alone if it is self-closing.
                                    object obj = ReadSimpleValue(reader, childType);
                                    if (obj == null)
                                    {
                                        if (!reader.IsEmptyElement)
                                        {
                                            obj = ReadObject(childType, reader);
                                        }
                                        else if (reader.HasAttributes)
                                        {
                                            obj = ReadAttributes(childType, reader);
                                        }
                                    }
                                    // A self-closing item with no attributes stays null and is
                                    // still added, so the item count matches the number of item
                                    // elements.
                                    items.Add(obj);
                                }

                                if (reader.NodeType == XmlNodeType.EndElement &&
                                    reader.Name == propName)
                                {
                                    break;
                                }
                            }

                            // The gathered items are converted to the property's real collection
                            // type only after the wrapper's end tag has been reached.
                            SetCollection(pi, items, parent);
                        }
                        else
                        {
                            throw new InvalidOperationException(
                            "Can not create list for not derived from IList interface");
                        }
                    }
                    else
                    {
                        // A nil nested element makes ReadObject return null; the property is then
                        // left unchanged rather than set to null.
                        object value = ReadObject(pi.PropertyType, reader);
                        if (value != null)
                        {
                            pi.SetValue(parent, value, null);
                        }
                    }
                }
            }
            else
            {
                // Unknown elements are discarded by reading until an end tag with the same name,
                // or until the input ends.
                while (!(reader.NodeType == XmlNodeType.EndElement &&
                    reader.Name == propName))
                {
                    if (!reader.Read())
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same decision path as ReadElement, but for a self-closing element that has attributes.
        /// Nothing follows the element, so no Read may move past it.
        /// </summary>
        private void ReadEmptyElement(Type t, object parent, string propName, XmlReader reader)
        {
            PropertyInfo pi = al.it(t, propName);
            if (pi != null)
            {
                if (TryReadSimpleValue(parent, pi, reader))
                {
                }
                else
                {
                    PropertyInfo pic = al.iv(t, propName);


                    if (pic != null)
                    {
                        Type childType = null;
                        if (pi.PropertyType.IsArray)
                        {
                            childType = pi.PropertyType.GetElementType();
                        }
                        else
                        {
                            childType = ak.hf(pi.PropertyType.GetGenericArguments());
                        }

                        if (childType != null)
                        {
                            ArrayList items = new ArrayList();

                            string ccname = al.id(pi);

                            // A do-while is used because the cursor already sits on the element.
                            // The IsEmptyElement test ends the loop after that single pass,
                            // without advancing past the self-closing tag.
                            do
                            {
                                if (reader.NodeType == XmlNodeType.Element &&
                                    reader.Name == ccname)
                                {
                                    object obj = ReadSimpleValue(reader, childType);
                                    if (obj == null)
                                    {
                                        if (!reader.IsEmptyElement)
                                        {
                                            obj = ReadObject(childType, reader);
                                        }
                                        else if (reader.HasAttributes)
                                        {
                                            obj = ReadAttributes(childType, reader);
                                        }
                                    }
                                    items.Add(obj);
                                }

                                if (reader.NodeType == XmlNodeType.EndElement &&
                                    reader.Name == propName)
                                {
                                    break;
                                }
                            } while (!reader.IsEmptyElement && reader.Read());

                            // With no item children, the collection is usually built from an empty
                            // list. Arrays and writable generic collections therefore become
                            // empty.
                            SetCollection(pi, items, parent);
                        }
                        else
                        {
                            throw new InvalidOperationException(
                            "Can not create list for not derived from IList interface");
                        }
                    }
                    else
                    {
                        // A non-collection property is filled from the element's attributes only,
                        // since there is no content to recurse into.
                        object value = ReadAttributes(pi.PropertyType, reader);
                        if (value != null)
                        {
                            pi.SetValue(parent, value, null);
                        }
                    }
                }
            }
            else
            {
                // For a self-closing element, the IsEmptyElement test stops the skip loop at once,
                // so nothing is consumed.
                while (!reader.IsEmptyElement && !(reader.NodeType == XmlNodeType.EndElement &&
                    reader.Name == propName))
                {
                    if (!reader.Read())
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same attribute-to-property rules as the first phase of ReadObject, including
        /// the nil check, but never reads child nodes. It is used for self-closing elements.
        /// </summary>
        private static object ReadAttributes(Type objType, XmlReader reader)
        {
            object obj = al.ir(objType);
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    string name = reader.Name;
                    string value = reader.Value;

                    if (name == "xsi:nil")
                    {
                        reader.MoveToElement();
                        if (reader.IsEmptyElement)
                        {
                            return null;
                        }
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            { // reading nil data
                                return null;
                            }
                        }
                    }

                    PropertyInfo propInfo = al.iu(objType, name);
                    object objValue = null;
                    if (propInfo != null &&
                        al.iq(propInfo.PropertyType, value, out objValue))
                    {
                        propInfo.SetValue(obj, objValue, null);
                    }
                }

                reader.MoveToElement();
            }
            return obj;
        }

        /// <summary>
        /// Finds a public instance Add method by reflection and calls it once for each item, in
        /// list order.
        /// </summary>
        private static void AddItems(ArrayList a, object val)
        {
            MethodInfo methodInfo = val.GetType().GetMethod("Add",
                BindingFlags.Instance | BindingFlags.Public);

            object o;
            foreach (object t in a)
            {
                o = t;
                methodInfo.Invoke(val, new object[] { o });
            }
        }

        /// <summary>
        /// Converts the gathered items into the property's type. Arrays must be writable and are
        /// built as a typed array. Collection&lt;T&gt; and ObservableCollection&lt;T&gt; are either
        /// freshly created, when writable, or taken from the existing non-null value and appended
        /// to. Any other type throws.
        /// </summary>
        private static void SetCollection(PropertyInfo pi, ArrayList list, object parent)
        {
            object value = null;

            Type cType = typeof(Collection<>);
            Type pType = typeof(ObservableCollection<>);

            if (pi.PropertyType.IsArray)
            {
                if (!pi.CanWrite)
                {
                    throw new InvalidOperationException(
                        "Collection is Array but can not write value");
                }

                // ArrayList.ToArray with the element type builds a typed array, so items must be
                // assignable to that type.
                value = list.ToArray(pi.PropertyType.GetElementType());
            }
            else if (pi.PropertyType.IsGenericType &&
                (cType == pi.PropertyType.GetGenericTypeDefinition() ||
                pType == pi.PropertyType.GetGenericTypeDefinition()))
            {
                if (pi.CanWrite)
                {
                    value = al.ir(pi.PropertyType);
                }
                else
                {
                    // For a read-only collection, items are appended to the instance already
                    // there, so any existing contents are kept.
                    value = pi.GetValue(parent, null);
                    if (value == null)
                    {
                        throw new InvalidOperationException(
                            "Generic Collection is not writable and is null");
                    }
                }

                AddItems(list, value);
            }
            else
            {
                throw new InvalidOperationException(
                        "Collection is not Array and generic list");
            }

            // Read-only generic collections were filled in place, so only writable properties are
            // assigned back.
            if (pi.CanWrite)
            {
                pi.SetValue(parent, value, null);
            }
        }

        /// <summary>
        /// Returns true only when the property's type is one ReadSimpleValue handles; in that case
        /// the value has already been assigned.
        /// </summary>
        private static bool TryReadSimpleValue(object obj, PropertyInfo pi, XmlReader reader)
        {
            Type t = pi.PropertyType;

            object value = ReadSimpleValue(reader, t);
            if (value != null)
            {
                pi.SetValue(obj, value, null);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps supported primitive and enum types to XmlConvert parsers, reading the element text
        /// with ReadString. Any other type returns null without reading, which callers take as "not
        /// simple". Badly formatted text makes the XmlConvert call throw, and that exception is not
        /// caught here.
        /// </summary>
        private static object ReadSimpleValue(XmlReader reader, Type t)
        {
            object value = null;

            if (t == typeof(string))
            {
                // A string property always produces a non-null value, even for empty text, so
                // strings never fall through to object reading.
                value = reader.ReadString();
            }
            else if (t == typeof(long))
            {
                value = XmlConvert.ToInt64(reader.ReadString());
            }
            else if (t == typeof(ulong))
            {
                value = XmlConvert.ToUInt64(reader.ReadString());
            }
            else if (t == typeof(int))
            {
                value = XmlConvert.ToInt32(reader.ReadString());
            }
            else if (t == typeof(uint))
            {
                value = XmlConvert.ToUInt32(reader.ReadString());
            }
            else if (t == typeof(short))
            {
                value = XmlConvert.ToInt16(reader.ReadString());
            }
            else if (t == typeof(ushort))
            {
                value = XmlConvert.ToUInt16(reader.ReadString());
            }
            else if (t == typeof(char))
            {
                // A char is stored as its numeric code, so the text "65" becomes (char)65, the
                // letter A.
                int intValue = XmlConvert.ToInt32(reader.ReadString());
                value = (char)intValue;
            }
            else if (t == typeof(sbyte))
            {
                value = XmlConvert.ToSByte(reader.ReadString());
            }
            else if (t == typeof(byte))
            {
                value = XmlConvert.ToByte(reader.ReadString());
            }
            else if (t == typeof(float))
            {
                value = XmlConvert.ToSingle(reader.ReadString());
            }
            else if (t == typeof(double))
            {
                value = XmlConvert.ToDouble(reader.ReadString());
            }
            else if (t == typeof(bool))
            {
                value = XmlConvert.ToBoolean(reader.ReadString());
            }
            else if (t.IsEnum)
            {
                // Enum text goes through al.iw with the enum type, not through XmlConvert.
                value = al.iw(reader.ReadString(), t);
            }
            else if (t == typeof(decimal))
            {
                value = XmlConvert.ToDecimal(reader.ReadString());
            }

            return value;
        }
    }
}
