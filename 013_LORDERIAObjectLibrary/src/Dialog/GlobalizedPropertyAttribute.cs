using System;

namespace LORDERIA.ObjectLibrary.Dialog
{
    /// <summary>
    /// Marks a property for the property grid: the resource keys of its name, description and
    /// category (read by GlobalizedPropertyDescriptor), and when it is shown (read by
    /// GlobalizedObject): only if Browsable, and, where PropertyName names another property,
    /// only while that property's value is in ShowOn.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        public GlobalizedPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public string Description { get; set; } = "";

        public string Category { get; set; } = "";

        public bool Browsable { get; set; } = true;

        public string PropertyName { get; set; } = "";

        public string ShowOn { get; set; } = "";
    }
}
