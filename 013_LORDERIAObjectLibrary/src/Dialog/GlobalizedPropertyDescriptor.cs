/*
 * Wraps an existing property descriptor so that a property grid shows a category, description and
 * display name looked up through ResourceMgr, while the overridden value and type members pass
 * straight through to the wrapped descriptor. Each of the three text getters scans the wrapped
 * descriptor's attributes for a GlobalizedPropertyAttribute, uses its key when that key is
 * non-empty, otherwise builds a key from the display name, and falls back to a default when the
 * lookup returns null.
 */
using System;
using System.ComponentModel;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary.Dialog
{
    public class GlobalizedPropertyDescriptor : System.ComponentModel.PropertyDescriptor
    {
        private PropertyDescriptor basePropertyDescriptor;
        /// <summary>
        /// Written by both the Category and Description getters, so it holds whichever of the two
        /// was read last.
        /// </summary>
        private string localizedDescription;
        private string localizedName;

        public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor) : base(basePropertyDescriptor)
        {
            localizedName = "";
            localizedDescription = "";
            // Kept so that the members below can forward reads, writes and resets to it; this
            // class holds no property value of its own.
            this.basePropertyDescriptor = basePropertyDescriptor;
        }

        public override bool CanResetValue(object component)
        {
            return basePropertyDescriptor.CanResetValue(component);
        }

        public override System.Type ComponentType
        {
            get
            {
                return basePropertyDescriptor.ComponentType;
            }
        }

        public override string Category
        {
            get
            {
                string category = "";
                foreach (Attribute attribute in basePropertyDescriptor.Attributes)
                {
                    // Only an exact type match counts, so a subclass of the attribute is ignored;
                    // if several attributes match, the last one seen supplies the key.
                    if (attribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                    {
                        category = ((GlobalizedPropertyAttribute)attribute).Category;
                    }
                }
                if (category.Length == 0)
                {
                    // With no attribute key, a property whose display name is "Width" is looked up
                    // as "WidthCategory".
                    category = basePropertyDescriptor.DisplayName + @"Category";
                }
                string strValue = ResourceMgr.GetString(category);
                // A missing resource puts the property under "Miscellaneous" instead of an empty
                // category.
                localizedDescription = strValue != null ? strValue : @"Miscellaneous";
                return localizedDescription;
            }
        }

        public override string Description
        {
            get
            {
                string description = "";
                foreach (Attribute attribute in basePropertyDescriptor.Attributes)
                {
                    if (attribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                    {
                        description = ((GlobalizedPropertyAttribute)attribute).Description;
                    }
                }
                if (description.Length == 0)
                {
                    // Same key scheme as Category, so "Width" is looked up as "WidthDescription".
                    description = basePropertyDescriptor.DisplayName + @"Description";
                }
                string strValue = ResourceMgr.GetString(description);
                // A missing resource gives an empty description rather than showing the key
                // itself.
                localizedDescription = strValue != null ? strValue : @"";
                return localizedDescription;
            }
        }

        public override bool DesignTimeOnly
        {
            get
            {
                return basePropertyDescriptor.DesignTimeOnly;
            }
        }

        public override string DisplayName
        {
            get
            {
                string name = "";
                foreach (Attribute attribute in basePropertyDescriptor.Attributes)
                {
                    if (attribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                    {
                        name = ((GlobalizedPropertyAttribute)attribute).Name;
                    }
                }
                if (name.Length == 0)
                {
                    // With no attribute key, the display name itself is used as the resource key.
                    name = basePropertyDescriptor.DisplayName;
                }
                string strValue = ResourceMgr.GetString(name);
                // A missing resource shows the untranslated display name, so the grid never shows
                // an empty label.
                localizedName = strValue != null ? strValue : basePropertyDescriptor.DisplayName;
                return localizedName;
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return basePropertyDescriptor.IsReadOnly;
            }
        }

        public override string Name
        {
            get
            {
                return basePropertyDescriptor.Name;
            }
        }

        public override System.Type PropertyType
        {
            get
            {
                return basePropertyDescriptor.PropertyType;
            }
        }

        public override object GetValue(object component)
        {
            return basePropertyDescriptor.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            basePropertyDescriptor.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            basePropertyDescriptor.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return basePropertyDescriptor.ShouldSerializeValue(component);
        }
    }
}
