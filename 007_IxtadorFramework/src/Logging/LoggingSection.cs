using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Globalization;

namespace Ixtador.Framework.Logging
{
    /// <summary>
    /// A standard app.config section that configures the logging framework.
    /// 
    /// This is auto-populated during loading of an app.config file if the 
    /// configuration section name is set to "logging"
    /// </summary>
    public class LoggingSection : ConfigurationSection
    {
        private Collection<ILogListener> listeners = new Collection<ILogListener>();

        /// <summary>
        /// Gets the collection of listeners that was built during configuration.
        /// </summary>
        public ICollection<ILogListener> Listeners
        {
            get { return this.listeners; }
        }
        
        private static Exception CreateConfigurationException(XmlReader reader, string format, params object[] args)
        {
            string message = String.Format(CultureInfo.CurrentCulture, format, args);
            return new ConfigurationErrorsException(message, reader);
        }
        
        private static object CreateObjectThroughReflection(Type type, XmlReader reader)
        {
            // Configured types must have a public parameterless constructor because they are built
            // before any of their properties are set.
            ConstructorInfo ci = type.GetConstructor(new Type[] { });
            if (ci == null)
            {
                throw CreateConfigurationException(reader, Resources.ElementDoesNotDefineADefaultConstructor, type.Name);
            }
            return ci.Invoke(new object[] { });
        }

        private static object CreateObjectThroughReflection(String element, XmlReader reader)
        {
            // Type.GetType returns null for a name it cannot resolve, and types outside the
            // calling assembly or mscorlib need an assembly-qualified name, such as
            // "Namespace.Type, Assembly".
            Type t = Type.GetType(element);
            return CreateObjectThroughReflection(t, reader);
        }

        private static void SetObjectPropertyThroughReflection(object target, string propertyName, string stringValue, XmlReader reader)
        {
            // Each child element name is used directly as a public property name, so the match is
            // case-sensitive. For example, <Append Value='true'/> sets Append.
            PropertyInfo pi = target.GetType().GetProperty(propertyName);
            if (pi == null)
            {
                throw CreateConfigurationException(reader, Resources.ElementDoesNotDefineAvalidProperty, target.GetType().Name, propertyName);
            }
            
            object value = GetObjectPropertyFromString(pi.PropertyType, stringValue, reader);

            pi.SetValue(target, value, null);
        }
        
        private static object GetEnumValueFromString(Type type, string stringValue, XmlReader reader)
        {
            // this follows the "Enum.Parse" logic except it throws an exception if it's not found.
            long value = 0;
            FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public);
            // A flags value is given as comma-separated names. For example, "ThreadName,
            // StackTrace" gives 0x02 | 0x01 = 0x03.
            string[] flags = stringValue.Split(',');
            for (int i = 0; i < flags.Length; i++)
            {
                flags[i] = flags[i].Trim();
            }

            for (int i = 0; i < flags.Length; i++)
            {
                bool found = false;
                for (int j = 0; j < fields.Length; j++)
                {
                    // The name match is ordinal and therefore case-sensitive, unlike Enum.Parse
                    // with ignoreCase. A single unknown name fails the whole value.
                    if (String.Compare(fields[j].Name, flags[i], StringComparison.Ordinal) == 0)
                    {
                        value |= ((IConvertible) fields[j].GetValue(null)).ToInt64(CultureInfo.InvariantCulture);
                        found = true;
                    }
                }

                if (!found)
                {
                    throw CreateConfigurationException(reader, Resources.InvalidEnumValueFormatString, flags[i], type.Name);
                }
            }

            return Enum.ToObject(type, value);
        }

        private static object GetObjectPropertyFromString(Type propertyType, string stringValue, XmlReader reader)
        {
            // Get the right conversion object.
            if (typeof(string) == propertyType || typeof(object) == propertyType)
            {
                return stringValue;
            }

            // A missing Value attribute clears a reference property to null and resets a
            // value-type property to its default, for example false or 0.
            if (String.IsNullOrEmpty(stringValue))
            {
                // return null if it is a class; else return default value of struct
                if (!propertyType.IsValueType)
                {
                    return null;
                }

                return Activator.CreateInstance(propertyType);
            }
            
            // here we also need to check explicitly for enums since they don't have a corresponding convert method.
            if (propertyType.IsEnum)
            {
                return GetEnumValueFromString(propertyType, stringValue, reader);
            }

            // Otherwise use the "Parse" method.
            MethodInfo factoryInfo = propertyType.GetMethod("Parse", new Type[] { typeof(string), typeof(IFormatProvider) });
            if (factoryInfo != null)
            {
                return factoryInfo.Invoke(null, new object[] { stringValue, CultureInfo.InvariantCulture });
            }

            factoryInfo = propertyType.GetMethod("Parse", new Type[] { typeof(string) });
            if (factoryInfo != null)
            {
                // Types without a format-provider overload, such as booleans, are parsed through
                // their static Parse(string) overload.
                object result = factoryInfo.Invoke(null, BindingFlags.InvokeMethod, null, new object[] { stringValue }, CultureInfo.InvariantCulture);
                
                return result;
            }
            
            // No other way to handle the conversion.
            throw CreateConfigurationException(reader, Resources.NoConversionAvailableFormatString, stringValue, propertyType.Name);
        }
        
        private static void LoadFilterSection(ILogFilter theFilter, XmlReader reader)
        {
            // The loop reads until the closing </filter>, and each child element sets one filter
            // property from its Value attribute.
            if (reader.IsEmptyElement)
            {
                return;
            }

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // simple case; the element just sets a single property
                    string valueString = reader.GetAttribute("Value");
                    SetObjectPropertyThroughReflection(theFilter, reader.Name, valueString, reader);
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    // A self-closing <filter .../> produces no EndElement and is handled
                    // before the loop.
                    if (reader.Name == "filter")
                    {
                        return;
                    }
                }
            }
        }

        private static void LoadListenerSection(ILogListener theListener, XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Only <filter> children are allowed inside <filters>, and each filter is
                    // added to the listener after its properties are loaded.
                    if (reader.Name == "filter")
                    {
                        string type = reader.GetAttribute("Type");
                        ILogFilter filter = CreateObjectThroughReflection(type, reader) as ILogFilter;
                        if (filter == null)
                        {
                            throw CreateConfigurationException(reader, "Type {0} does not implement {1}.", type, "ILogFilter");
                        }

                        LoadFilterSection(filter, reader);
                        theListener.Filters.Add(filter);
                    }
                    else
                    {
                        throw CreateConfigurationException(reader, Resources.UnrecognizedElement);
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    // The listener loop resumes after </filters>, so property elements may appear
                    // both before and after the filters block.
                    if (reader.Name == "filters")
                    {
                        return;
                    }
                }
            }
        }

        private void LoadListener(XmlReader reader)
        {
            string type = reader.GetAttribute("Type");
            // The "as" cast yields null when the type does not implement ILogListener, and that
            // is reported as a configuration error.
            ILogListener listener = CreateObjectThroughReflection(type, reader) as ILogListener;
            if (listener == null)
            {
                throw CreateConfigurationException(reader, "Type {0} does not implement {1}.", type, "ILogListener");
            }

            if (reader.IsEmptyElement)
            {
                this.listeners.Add(listener);
                return;
            }
            
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "filters")
                    {
                        LoadListenerSection(listener, reader);
                    }
                    else
                    {
                        string valueString = reader.GetAttribute("Value");
                        SetObjectPropertyThroughReflection(listener, reader.Name, valueString, reader);
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    // Reaching </listener> ends this listener. A self-closing <listener .../>
                    // has no end tag and is handled before the loop.
                    if (reader.Name == "listener")
                    {
                        break;
                    }
                }
            }

            this.listeners.Add(listener);
        }
        
        private void LoadListeners(System.Xml.XmlReader reader)
        {
            while (reader.Read())
            {
                // Look for the element start, which should be "listener"
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "listener")
                    {
                        LoadListener(reader);
                    }
                    else
                    {
                        throw CreateConfigurationException(reader, Resources.UnrecognizedElement);
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name == "listeners")
                    {
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads the logging configuration and builds the listeners.
        /// </summary>
        /// <param name="reader">Contains the configuration information.</param>
        protected override void DeserializeSection(XmlReader reader)
        {
            this.DeserializeConfiguration(reader);
        }

        /// <summary>
        /// Reads the logging configuration and builds the listeners.
        /// </summary>
        /// <param name="reader">Contains the configuration information.</param>
        public void DeserializeConfiguration(XmlReader reader)
        {
            // Everything before the first <logging> element is skipped, and only the first
            // <logging> element is read.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // the only section we care about is the logging element
                    if (reader.Name == "logging")
                    {
                        LoadListeners(reader);
                        return;
                    }
                }
            }
        }
    }
}
