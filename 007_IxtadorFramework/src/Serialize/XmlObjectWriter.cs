/*
 * Writes an object graph as XML using reflection, in a layout ReadObject can read back. Serialize
 * writes an optional leading comment, opens the root element and declares the xsi namespace, then
 * calls WriteObject. WriteObject selects properties, through the callback when one is given, and
 * splits them into attribute properties and element properties. Attributes must be written first.
 * WriteElements then writes simple values as text or elements, enumerables as item elements, and
 * other objects by recursion. Null complex values produce no output.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Ixtador.Framework.Serialize
{
    sealed class XmlObjectWriter
    {
        private Type objectType;
        public XmlObjectWriter(Type val)
        {
            objectType = val;
        }

        public void Serialize(XmlWriter xmlWriter, object obj,
            PropertySerializationCallback callback)
        {
            string ments = al.ie(objectType);
            if (!string.IsNullOrEmpty(ments))
            {
                xmlWriter.WriteComment(ments);
            }
            string rootElementName = al.hy(objectType);
            xmlWriter.WriteStartElement(rootElementName);
            // Declares the xsi prefix once on the root, so the xsi:nil attributes written for null
            // collection items resolve to it.
            xmlWriter.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            WriteObject(objectType, xmlWriter, obj, callback);
            xmlWriter.WriteEndElement();
        }

        private void WriteObject(Type objType, XmlWriter xmlWriter, object obj,
            PropertySerializationCallback callback)
        {
            IEnumerable<PropertyInfo> pia = null;
            if (callback != null)
            {
                pia = al.ik(objType, callback);
            }
            else
            {
                pia = al.il(objType);
            }

            List<PropertyInfo> lpi = new List<PropertyInfo>();
            // al.io returns the attribute properties and fills lpi through the out parameter, so
            // the list created on the line above is replaced.
            IEnumerable<PropertyInfo> epi = al.io(pia, out lpi);

            // Attributes must come before any child content, because XmlWriter only accepts
            // attributes while the start tag is still open.
            WriteAttributes(epi, xmlWriter, obj);
            WriteElements(lpi, xmlWriter, obj, callback);
        }

        private void WriteElements(List<PropertyInfo> lpi, XmlWriter xmlWriter, object obj, 
            PropertySerializationCallback callback)
        {
            foreach (var pi in lpi)
            {
                // Indexers are skipped, because GetValue with no index arguments cannot read them.
                if (pi.GetIndexParameters().Any())
                {
                    continue;
                }

                object value = pi.GetValue(obj, null);

                string sVal;
                // When al.ip gives a string form, the property is written through al.iy if it has
                // XmlTextAttribute, and through al.ih otherwise.
                if (al.ip(pi.PropertyType, value, out sVal))
                {
                    if (al.im<XmlTextAttribute>(pi))
                    {
                        al.iy(xmlWriter, sVal);
                    }
                    else
                    {
                        al.ih(xmlWriter, pi, sVal);
                    }
                    continue;
                }

                if (value != null)
                {
                    Type[] interfaces = pi.PropertyType.GetInterfaces();
                    if (interfaces.Any(ia => ia == typeof(IEnumerable)))
                    {
                        // When al.ix returns true for an enumerable property,
                        // NotSupportedException is thrown instead of writing anything.
                        if (!al.ix(pi))
                        {
                            // With XmlElementAttribute, items are written straight under the
                            // parent with no wrapper element. The check at the end of the loop
                            // closes only a wrapper opened here.
                            if (!al.im<XmlElementAttribute>(pi))
                            {
                                xmlWriter.WriteStartElement(al.ic(pi));
                            }

                            // Example: if al.ic gives Items and al.id gives Item, the values [3,
                            // 5] are written as <Items><Item>3</Item><Item>5</Item></Items>.
                            string itemName = al.id(pi);
                            var enumerableValue = value as IEnumerable;
                            if (enumerableValue != null)
                            {
                                foreach (var val in enumerableValue)
                                {
                                    xmlWriter.WriteStartElement(itemName);
                                    if (val == null)
                                    {
                                        // A null item keeps its place as an empty element marked
                                        // xsi:nil="true", which the reader turns back into null.
                                        xmlWriter.WriteAttributeString("xsi", "nil", "http://www.w3.org/2001/XMLSchema-instance", "true");
                                    }
                                    else
                                    {
                                        string sv = string.Empty;
                                        // Each item is checked by its runtime type, not the
                                        // declared element type, so mixed collections choose
                                        // simple or nested output item by item.
                                        if (al.ip(val.GetType(), val, out sv))
                                        {
                                            xmlWriter.WriteValue(sv);
                                        }
                                        else
                                        {
                                            WriteObject(val.GetType(), xmlWriter, val, callback);
                                        }
                                    }
                                    xmlWriter.WriteEndElement();
                                }
                            }

                            if (!al.im<XmlElementAttribute>(pi))
                            {
                                xmlWriter.WriteEndElement();
                            }
                        }
                        else
                        {
                            throw new NotSupportedException(
                                "XML Enumerable value is not implemented");
                        }
                    }
                    else
                    {
                        // A non-enumerable complex value is wrapped in an element named by al.ia,
                        // with an optional comment from al.ib written before it.
                        string ments = al.ib(pi);
                        if (!string.IsNullOrEmpty(ments))
                        {
                            xmlWriter.WriteComment(ments);
                        }
                        xmlWriter.WriteStartElement(al.ia(pi));

                        WriteObject(pi.PropertyType, xmlWriter, value, callback);

                        xmlWriter.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Every property chosen as an attribute must have a string form from al.ip; otherwise
        /// InvalidOperationException names the property. A null value is passed to al.ip like any
        /// other.
        /// </summary>
        private static void WriteAttributes(IEnumerable<PropertyInfo> eable, XmlWriter writer, object obj)
        {
            foreach (var pi in eable)
            {
                object value = pi.GetValue(obj, null);

                string sv;
                if (al.ip(pi.PropertyType, value, out sv))
                {
                    writer.WriteAttributeString(al.hz(pi), sv);
                    continue;
                }

                string msg = string.Format(CultureInfo.CurrentCulture,
                    "Unsupported property type for XML Serialization({0})",
                    pi.Name);
                throw new InvalidOperationException(msg);
            }
        }
    }
}
