/*
 * Wraps an object's properties so a property list shows only some of them, based on the
 * GlobalizedPropertyAttribute tags on each property. All ICustomTypeDescriptor members except
 * GetProperties pass straight through to TypeDescriptor. Both GetProperties overloads go through
 * GetFilteredProperties. That method keeps untagged properties, hides tagged ones that are not
 * browsable, and shows a tagged property only when another property named by the tag currently
 * holds an accepted value.
 */
using System;
using System.ComponentModel;

namespace LORDERIA.ObjectLibrary.Dialog
{
    /// <summary>
    /// 支持本地化属性显示的对象基类
    /// </summary>
    public class GlobalizedObject : ICustomTypeDescriptor
    {
        /// <summary>
        /// Every pass-through here calls TypeDescriptor with the trailing true, so it reads the
        /// class's own metadata instead of calling back into this ICustomTypeDescriptor, which
        /// would recurse.
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// 根据属性上的本地化特性过滤需要显示的属性
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        protected PropertyDescriptorCollection GetFilteredProperties(Attribute[] attributes)
        {
            // The caller's attribute filter is applied here, and this same collection is searched
            // by name for the dependent property below.
            PropertyDescriptorCollection allProperties = TypeDescriptor.GetProperties(this, attributes, true);
            PropertyDescriptorCollection filteredProperties = new PropertyDescriptorCollection(null);

            foreach (PropertyDescriptor property in allProperties)
            {
                // A property is shown if it has no GlobalizedPropertyAttribute, or if any of its
                // tags marks it visible.
                bool visible = false;
                bool isGlobalized = false;
                foreach (Attribute attr in property.Attributes)
                {
                    if (attr is GlobalizedPropertyAttribute)
                    {
                        isGlobalized = true;
                        GlobalizedPropertyAttribute globalizedAttr = (GlobalizedPropertyAttribute)attr;
                        if (globalizedAttr.Browsable)
                        {
                            //依赖的属性存在时，只有其值在ShowOn中才显示
                            PropertyDescriptor dependProperty = allProperties[globalizedAttr.PropertyName];
                            // The name indexer returns null when PropertyName matches no property
                            // here, and then the property is shown without any condition.
                            if (dependProperty != null)
                            {
                                object dependValue = dependProperty.GetValue(this);
                                // The dependent value is compared through its ToString text, using
                                // ShowOn's IndexOf; a null dependent value hides the property.
                                if (dependValue != null && globalizedAttr.ShowOn.IndexOf(dependValue.ToString()) > -1)
                                {
                                    visible = true;
                                }
                            }
                            else
                            {
                                visible = true;
                            }
                        }
                    }
                }
                // A tagged property with Browsable set to false never sets visible, so it is
                // dropped.
                if (!isGlobalized || visible)
                {
                    // Each kept property is handed on wrapped in a GlobalizedPropertyDescriptor,
                    // not as the raw descriptor.
                    filteredProperties.Add(new GlobalizedPropertyDescriptor(property));
                }
            }
            return filteredProperties;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // With an empty filter, every property is a candidate and only the tag rules decide
            // what is kept.
            return GetFilteredProperties(new Attribute[0]);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetFilteredProperties(attributes);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
    }
}
