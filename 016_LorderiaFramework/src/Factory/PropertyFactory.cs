/*
 * Routes property creation through a single registered CustomPropertyFactory.
 * SetCustomPropertyFactoryInstance must be called before CreateProperty, or CreateProperty throws
 * InvalidOperationException.
 */
using System;
using Lorderia.Framework.Extender;

namespace Lorderia.Framework.Factory {
    public sealed class PropertyFactory {
        private static CustomPropertyFactory m_CusPropertyFactory = null;
        private PropertyFactory() { }

        /// <summary>
        /// The integer code is passed through unchanged; its meaning is defined by the registered
        /// factory.
        /// </summary>
        public static IPropertyType CreateProperty(int propertyType) {
            if (m_CusPropertyFactory != null) {
                return m_CusPropertyFactory.CreateProperty(propertyType);
            }
            else {
                throw new InvalidOperationException(CCulture.GetString("RegisteStandardDefaultFactoryFirstEx", new object[] { "PropertyFactory" }));
            }
        }

        /// <summary>
        /// Replaces any earlier instance. Passing null makes later CreateProperty calls throw.
        /// </summary>
        public static void SetCustomPropertyFactoryInstance(CustomPropertyFactory factoryInstance) {
            m_CusPropertyFactory = factoryInstance;
        }
    }

    public abstract class CustomPropertyFactory {
        protected CustomPropertyFactory() { }

        public abstract IPropertyType CreateProperty(int propertyType);
    }

}
