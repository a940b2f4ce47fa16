/*
 * Maps CLR properties to XML names and text for a reflection-based XML serializer, guided by the
 * standard System.Xml.Serialization attributes and an XmlCommentAttribute. On the writing side,
 * properties are selected and split into attribute and element groups, and their values are
 * formatted with XmlConvert. On the reading side, element and attribute names are resolved back to
 * properties, and text is parsed into typed values. TryFormatValue and TryParseValue must stay
 * symmetric so that a written value reads back to the same type. Three static Hashtables cache
 * reflection results per type and are shared by all threads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Ixtador.Framework.Serialize;

internal static class XmlReflectionHelper {
    /// <summary>
    /// Maps each Type to its filtered property sequence, as built by GetSerializableProperties.
    /// </summary>
    private static Hashtable PropertyCache = new Hashtable();
    /// <summary>
    /// Maps each Type to an inner Hashtable of element name to PropertyInfo, filled by
    /// FindElementProperty. Names with no match are stored with a null value.
    /// </summary>
    private static Hashtable ElementPropertyCache = new Hashtable();
    /// <summary>
    /// Same two-level layout as ElementPropertyCache, but keyed by XML attribute names and filled
    /// by FindAttributeProperty.
    /// </summary>
    private static Hashtable AttributePropertyCache = new Hashtable();

    private static T GetAttribute<T>(PropertyInfo property) where T : Attribute {
        return ak.hf<object>(property.GetCustomAttributes(typeof(T), false)) as T;
    }

    /// <summary>
    /// Uses XmlRootAttribute.ElementName when it is non-empty, otherwise the bare type name. Unlike
    /// the property-name helpers, the result is not passed through XmlConvert.EncodeName.
    /// </summary>
    internal static string GetRootName(Type type) {
        XmlRootAttribute root = ak.hf<object>(type.GetCustomAttributes(typeof(XmlRootAttribute), false)) as XmlRootAttribute;
        if (root != null && !string.IsNullOrEmpty(root.ElementName)) {
            return root.ElementName;
        }
        return type.Name;
    }

    /// <summary>
    /// An XmlAttribute name is encoded with XmlConvert.EncodeName, so "my name" becomes
    /// "my_x0020_name". The property.Name fallback is returned unencoded.
    /// </summary>
    internal static string GetAttributeName(PropertyInfo property) {
        XmlAttributeAttribute attribute = GetAttribute<XmlAttributeAttribute>(property);
        if (attribute != null) {
            if (!string.IsNullOrEmpty(attribute.AttributeName)) {
                return XmlConvert.EncodeName(attribute.AttributeName);
            }
        }
        return property.Name;
    }

    internal static string GetElementName(PropertyInfo property) {
        XmlElementAttribute element = GetAttribute<XmlElementAttribute>(property);
        if (element != null) {
            if (!string.IsNullOrEmpty(element.ElementName)) {
                return XmlConvert.EncodeName(element.ElementName);
            }
        }
        return property.Name;
    }

    /// <summary>
    /// Returns string.Empty both when the attribute is absent and when its text is empty, so
    /// callers can test with IsNullOrEmpty alone.
    /// </summary>
    internal static string GetComment(PropertyInfo property) {
        XmlCommentAttribute comment = GetAttribute<XmlCommentAttribute>(property);
        if (comment != null) {
            if (!string.IsNullOrEmpty(comment.CommentString)) {
                return comment.CommentString;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Priority is XmlArray name, then XmlElement name, then the property name. The element name
    /// therefore also serves as the array wrapper name when no XmlArray name is given.
    /// </summary>
    internal static string GetArrayName(PropertyInfo property) {
        XmlArrayAttribute array = GetAttribute<XmlArrayAttribute>(property);
        XmlElementAttribute element = GetAttribute<XmlElementAttribute>(property);
        if (array != null) {
            if (!string.IsNullOrEmpty(array.ElementName)) {
                return XmlConvert.EncodeName(array.ElementName);
            }
        }
        if (element != null && !string.IsNullOrEmpty(element.ElementName)) {
            return XmlConvert.EncodeName(element.ElementName);
        }
        return property.Name;
    }

    /// <summary>
    /// Resolves the item element name in order: XmlArrayItem name, then XmlElement name, then the
    /// generic argument's type name, then the array element type's name. Arrays have no generic
    /// arguments, so an int[] property reaches the GetElementType branch and yields the name mapped
    /// for int. A non-generic, non-array type with neither attribute throws
    /// InvalidOperationException.
    /// </summary>
    internal static string GetArrayItemName(PropertyInfo property) {
        XmlArrayItemAttribute arrayItem = GetAttribute<XmlArrayItemAttribute>(property);
        if (arrayItem != null) {
            if (!string.IsNullOrEmpty(arrayItem.ElementName)) {
                return XmlConvert.EncodeName(arrayItem.ElementName);
            }
        }
        XmlElementAttribute element = GetAttribute<XmlElementAttribute>(property);
        if (element != null) {
            if (!string.IsNullOrEmpty(element.ElementName)) {
                return XmlConvert.EncodeName(element.ElementName);
            }
        }
        Type genericArgument = ak.hf<Type>(property.PropertyType.GetGenericArguments());
        if (genericArgument != null) {
            return GetPrimitiveTypeName(genericArgument);
        }
        Type elementType = property.PropertyType.GetElementType();
        if (elementType != null) {
            return GetPrimitiveTypeName(elementType);
        }
        throw new InvalidOperationException(ad.gc(-1229473232));
    }

    /// <summary>
    /// Unlike GetComment, this returns CommentString as stored, which may be null when the
    /// attribute exists but holds no text.
    /// </summary>
    internal static string GetTypeComment(Type type) {
        XmlCommentAttribute comment = ak.hf<object>(type.GetCustomAttributes(typeof(XmlCommentAttribute), false)) as XmlCommentAttribute;
        if (comment == null) {
            return string.Empty;
        }
        return comment.CommentString;
    }

    /// <summary>
    /// The fourteen built-in types each map to a fixed name. Any other type falls back to its short
    /// CLR name, so a class Widget yields "Widget".
    /// </summary>
    private static string GetPrimitiveTypeName(Type type) {
        if (type == typeof(string)) {
            return ad.gc(-1229473258);
        }
        if (type == typeof(long)) {
            return ad.gc(-1229473179);
        }
        if (type == typeof(ulong)) {
            return ad.gc(-1229473170);
        }
        if (type == typeof(int)) {
            return ad.gc(-1229473157);
        }
        if (type == typeof(uint)) {
            return ad.gc(-1229473203);
        }
        if (type == typeof(short)) {
            return ad.gc(-1229473185);
        }
        if (type == typeof(ushort)) {
            return ad.gc(-1229473373);
        }
        if (type == typeof(char)) {
            return ad.gc(-1229473345);
        }
        if (type == typeof(sbyte)) {
            return ad.gc(-1229473408);
        }
        if (type == typeof(byte)) {
            return ad.gc(-1229473387);
        }
        if (type == typeof(float)) {
            return ad.gc(-1229473306);
        }
        if (type == typeof(double)) {
            return ad.gc(-1229473302);
        }
        if (type == typeof(bool)) {
            return ad.gc(-1229473287);
        }
        if (type == typeof(decimal)) {
            return ad.gc(-1229473329);
        }
        return type.Name;
    }

    /// <summary>
    /// Writes the XmlComment text, if any, immediately before the element, so the comment precedes
    /// the element it describes.
    /// </summary>
    internal static void WritePropertyElement(XmlWriter writer, PropertyInfo property, string value) {
        string comment = GetComment(property);
        if (!string.IsNullOrEmpty(comment)) {
            writer.WriteComment(comment);
        }
        string name = GetElementName(property);
        WriteElement(writer, name, value);
    }

    /// <summary>
    /// WriteString escapes markup characters in value, so "a&lt;b" is emitted as "a&amp;lt;b".
    /// </summary>
    internal static void WriteElement(XmlWriter writer, string name, string value) {
        writer.WriteStartElement(name);
        writer.WriteString(value);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Matches only arrays and the exact generic definitions Collection&lt;&gt; and
    /// ObservableCollection&lt;&gt;. List&lt;int&gt; is not matched, and neither is a non-generic
    /// subclass such as class Items : Collection&lt;int&gt;.
    /// </summary>
    private static bool IsCollectionType(Type type) {
        Type collectionType = typeof(Collection<>);
        Type observableType = typeof(ObservableCollection<>);
        return type.IsArray || type.IsGenericType && (type.GetGenericTypeDefinition() == collectionType || type.GetGenericTypeDefinition() == observableType);
    }

    /// <summary>
    /// Keeps properties that are readable, lack XmlIgnore, are accepted by the callback, and are
    /// either writable or of a collection type. The query is deferred, so the callback runs each
    /// time the result is enumerated, and nothing is cached.
    /// </summary>
    internal static IEnumerable<PropertyInfo> GetPropertiesForSerialization(Type type, PropertySerializationCallback callback) {
        PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return properties.Where(p => p.CanRead).Where(p => !HasAttribute<XmlIgnoreAttribute>(p)).Where(p => callback(p)).Where(p => IsCollectionType(p.PropertyType) || p.CanWrite);
    }

    /// <summary>
    /// The first ContainsKey check runs without the lock, and the lock re-checks before adding. Two
    /// threads may both build the query, but only the first one is stored. What is cached is a
    /// deferred LINQ query, so the filters run again on every enumeration.
    /// </summary>
    internal static IEnumerable<PropertyInfo> GetSerializableProperties(Type type) {
        if (!PropertyCache.ContainsKey(type)) {
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            IEnumerable<PropertyInfo> result = properties.Where(p => p.CanRead).Where(p => !HasAttribute<XmlIgnoreAttribute>(p)).Where(p => IsCollectionType(p.PropertyType) || p.CanWrite);
            lock (PropertyCache.SyncRoot) {
                if (!PropertyCache.ContainsKey(type)) {
                    PropertyCache.Add(type, result);
                }
            }
        }
        return PropertyCache[type] as IEnumerable<PropertyInfo>;
    }

    internal static bool HasAttribute<T>(PropertyInfo property) {
        return ak.hg<object>(property.GetCustomAttributes(typeof(T), false));
    }

    /// <summary>
    /// Partitions properties by the presence of XmlAttributeAttribute, keeping input order. Each
    /// property lands in exactly one list: attribute properties are returned and the rest go to
    /// elementProperties.
    /// </summary>
    internal static IEnumerable<PropertyInfo> SplitAttributeProperties(IEnumerable<PropertyInfo> properties, out List<PropertyInfo> elementProperties) {
        List<PropertyInfo> attributeProperties = new List<PropertyInfo>();
        elementProperties = new List<PropertyInfo>();
        foreach (PropertyInfo property in properties) {
            if (HasAttribute<XmlAttributeAttribute>(property)) {
                attributeProperties.Add(property);
                continue;
            }
            elementProperties.Add(property);
        }
        return attributeProperties;
    }

    /// <summary>
    /// Returns false only for a type outside the listed primitives, enums and decimal, leaving text
    /// empty. For string, a null value yields null text and still returns true. A char is written
    /// as its numeric code, so 'A' becomes "65".
    /// </summary>
    internal static bool TryFormatValue(Type type, object value, out string text) {
        text = string.Empty;
        if (type == typeof(string)) {
            text = value as string;
        } else if (type == typeof(long)) {
            text = XmlConvert.ToString((long)value);
        } else if (type == typeof(ulong)) {
            text = XmlConvert.ToString((ulong)value);
        } else if (type == typeof(int)) {
            text = XmlConvert.ToString((int)value);
        } else if (type == typeof(uint)) {
            text = XmlConvert.ToString((uint)value);
        } else if (type == typeof(short)) {
            text = XmlConvert.ToString((short)value);
        } else if (type == typeof(ushort)) {
            text = XmlConvert.ToString((ushort)value);
        } else if (type == typeof(char)) {
            text = XmlConvert.ToString((int)(char)value);
        } else if (type == typeof(sbyte)) {
            text = XmlConvert.ToString((sbyte)value);
        } else if (type == typeof(byte)) {
            text = XmlConvert.ToString((byte)value);
        } else if (type == typeof(float)) {
            text = XmlConvert.ToString((float)value);
        } else if (type == typeof(double)) {
            text = XmlConvert.ToString((double)value);
        } else if (type == typeof(bool)) {
            text = XmlConvert.ToString((bool)value);
        } else if (type.IsEnum) {
            // ParseEnum's result is discarded. The call is there because Enum.Parse throws when
            // enumText is not a valid member combination, so a value that could not be read back
            // fails here.
            string enumText = value.ToString().Replace(ad.gc(-1229473315), string.Empty);
            ParseEnum(enumText, type);
            text = enumText;
        } else if (type == typeof(decimal)) {
            text = XmlConvert.ToString(Convert.ToDecimal(value, CultureInfo.InvariantCulture));
        } else {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Bad text is not reported as false. XmlConvert throws FormatException or OverflowException
    /// instead, so "abc" for int or "300" for byte throws. False results only when value stays
    /// null: an unhandled type, or string with null text.
    /// </summary>
    internal static bool TryParseValue(Type type, string text, out object value) {
        value = null;
        if (type == typeof(string)) {
            value = text;
        } else if (type == typeof(long)) {
            value = XmlConvert.ToInt64(text);
        } else if (type == typeof(ulong)) {
            value = XmlConvert.ToUInt64(text);
        } else if (type == typeof(int)) {
            value = XmlConvert.ToInt32(text);
        } else if (type == typeof(uint)) {
            value = XmlConvert.ToUInt32(text);
        } else if (type == typeof(short)) {
            value = XmlConvert.ToInt16(text);
        } else if (type == typeof(ushort)) {
            value = XmlConvert.ToUInt16(text);
        } else if (type == typeof(char)) {
            // Reads the numeric code written by TryFormatValue, so "65" becomes 'A'.
            int code = XmlConvert.ToInt32(text);
            value = (char)code;
        } else if (type == typeof(sbyte)) {
            value = XmlConvert.ToSByte(text);
        } else if (type == typeof(byte)) {
            value = XmlConvert.ToByte(text);
        } else if (type == typeof(float)) {
            value = XmlConvert.ToSingle(text);
        } else if (type == typeof(double)) {
            value = XmlConvert.ToDouble(text);
        } else if (type == typeof(bool)) {
            value = XmlConvert.ToBoolean(text);
        } else if (type.IsEnum) {
            value = ParseEnum(text, type);
        } else if (type == typeof(decimal)) {
            value = XmlConvert.ToDecimal(text);
        }
        if (value != null) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Activator.CreateInstance(Type) requires a parameterless constructor and throws
    /// MissingMethodException when there is none.
    /// </summary>
    internal static object CreateInstance(Type type) {
        return Activator.CreateInstance(type);
    }

    /// <summary>
    /// Matches on either the element name or the array name, skipping XmlAttribute-marked
    /// properties. Unlike GetSerializableProperties, it does not skip XmlIgnore or unreadable
    /// properties. Misses are cached as null, so an unknown name such as "Foo" is scanned once and
    /// then returns null straight from byName.
    /// </summary>
    internal static PropertyInfo FindElementProperty(Type type, string name) {
        Hashtable byName;
        PropertyInfo found;
        if (!ElementPropertyCache.Contains(type)) {
            lock (ElementPropertyCache.SyncRoot) {
                if (!ElementPropertyCache.Contains(type)) {
                    ElementPropertyCache.Add(type, new Hashtable());
                }
            }
        }
        byName = (Hashtable)ElementPropertyCache[type];
        if (!byName.Contains(name)) {
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // FirstOrDefault picks the first match in GetProperties order when several properties
            // resolve to the same name.
            found = properties.Where(p => !HasAttribute<XmlAttributeAttribute>(p)).Where(p => GetElementName(p) == name || GetArrayName(p) == name).FirstOrDefault();
            lock (byName.SyncRoot) {
                if (!byName.Contains(name)) {
                    byName.Add(name, found);
                }
            }
        }
        return (PropertyInfo)byName[name];
    }

    /// <summary>
    /// Mirrors FindElementProperty, but considers only XmlAttribute-marked properties, compares
    /// GetAttributeName, and caches misses as null.
    /// </summary>
    internal static PropertyInfo FindAttributeProperty(Type type, string name) {
        Hashtable byName;
        PropertyInfo found;
        if (!AttributePropertyCache.Contains(type)) {
            lock (ElementPropertyCache.SyncRoot) {
                if (!AttributePropertyCache.Contains(type)) {
                    AttributePropertyCache.Add(type, new Hashtable());
                }
            }
        }
        byName = (Hashtable)AttributePropertyCache[type];
        if (!byName.Contains(name)) {
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found = properties.Where(p => HasAttribute<XmlAttributeAttribute>(p)).Where(p => GetAttributeName(p) == name).FirstOrDefault();
            lock (byName.SyncRoot) {
                if (!byName.Contains(name)) {
                    byName.Add(name, found);
                }
            }
        }
        return (PropertyInfo)byName[name];
    }

    /// <summary>
    /// Unlike the Find methods above, this rescans reflection on every call and is not cached. It
    /// matches readable collection properties by GetArrayName, so an XmlArray name takes precedence
    /// over an XmlElement name.
    /// </summary>
    internal static PropertyInfo FindCollectionProperty(Type type, string name) {
        return type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(p => p.CanRead).Where(p => !HasAttribute<XmlAttributeAttribute>(p)).Where(p => IsCollectionType(p.PropertyType)).FirstOrDefault(p => GetArrayName(p) == name);
    }

    /// <summary>
    /// Spaces become commas before Enum.Parse, so flag text "Read Write" is parsed as "Read,Write".
    /// An unknown name makes Enum.Parse throw ArgumentException.
    /// </summary>
    internal static object ParseEnum(string text, Type enumType) {
        text = text.Replace(' ', ',');
        return Enum.Parse(enumType, text);
    }

    /// <summary>
    /// Tests the generic argument itself, not the property type. Collection&lt;int[]&gt; gives
    /// true, Collection&lt;int&gt; gives false, and string is excluded even though it implements
    /// IEnumerable.
    /// </summary>
    internal static bool IsEnumerableGeneric(PropertyInfo property) {
        Type genericArgument = ak.hf<Type>(property.PropertyType.GetGenericArguments());
        if (genericArgument != null) {
            Type[] interfaces = genericArgument.GetInterfaces();
            if (interfaces.Any(t => t == typeof(IEnumerable)) && genericArgument != typeof(string)) {
                return true;
            }
        }
        return false;
    }

    internal static void WriteText(XmlWriter writer, string text) {
        writer.WriteString(text);
    }

    /// <summary>
    /// Returns the first XmlText-marked property, or null when there is none, and rescans the type
    /// on every call.
    /// </summary>
    internal static PropertyInfo FindTextProperty(Type type) {
        PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        PropertyInfo textProperty = properties.Where(p => HasAttribute<XmlTextAttribute>(p)).FirstOrDefault();
        return textProperty;
    }
}
