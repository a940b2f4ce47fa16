/*
 * Creates property objects by asking registered CustomPropertyFactory instances in the order they
 * were added and returning the first non-null result.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Factory
{
    public sealed class PropertyFactory
    {
        private static List<CustomPropertyFactory> customPropertyFactoryInstance = new List<CustomPropertyFactory>();

        /// <summary>
        /// With no factories registered it throws. If factories are registered but none recognizes
        /// propertyType, it returns null. For example, with factories A then B, if A returns null
        /// for 7 and B returns an object, B's object is returned.
        /// </summary>
        public static IPropertyType CreateProperty(int propertyType)
        {
            if (customPropertyFactoryInstance.Count > 0)
            {
                IPropertyType property = null;
                for (int count = 0; count < customPropertyFactoryInstance.Count; count++)
                {
                    property = customPropertyFactoryInstance[count].CreateProperty(propertyType);
                    if (property != null)
                    {
                        break;
                    }
                }
                return property;
            }
            else
            {
                throw new InvalidOperationException("Please add a concrete CustomPropertyFactory instance before calling PropertyFactory.CreateProperty.");
            }
        }

        public static void AddCustomPropertyFactoryInstance(CustomPropertyFactory factoryInstance)
        {
            customPropertyFactoryInstance.Add(factoryInstance);
        }

    }
}
