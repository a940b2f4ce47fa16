namespace Ixtador.Framework.Shapes
{
    using Ixtador.Framework.Serialize;

    /// <summary>
	/// Interface representing a prototype for universal properties holders
	/// </summary>
    public interface IPropertyExtender : IBinarySerializable
    {
        /// <summary>
        /// Gets the property value of the specified <c>name</c>.
        /// </summary>
        /// <typeparam name="T">Property value type</typeparam>
        /// <param name="name">Registered property name</param>
        /// <returns>Property value</returns>
        T GetProperty<T>(string name);

        /// <summary>
        /// Gets the property value of the specified property <c>name</c>.
        /// </summary>
        /// <param name="name">Property name</param>
        /// <returns>Property value</returns>
        object GetProperty(string name);

        /// <summary>
        /// Checks if the specified name is registered.
        /// </summary>
        /// <param name="name">The property name</param>
        /// <returns><c>true</c> if the name is registered</returns>
        bool IsPropertyRegistered(string name);

        /// <summary>
        /// Registers the specified <c>property</c> with the given <c>name</c>.
        /// </summary>
        /// <param name="name">A defined property name.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <exception cref="IxtadorException"> If it's a duplicate property name</exception>
        /// <exception cref="IxtadorException"> If 'propertySerialization' is true and 'propertyValue' is not IBinarySerializable</exception>
        void RegisterProperty(string name, object propertyValue);

        /// <summary>
        /// Sets the specified property <c>value</c>.
        /// </summary>
        /// <param name="name">The property name.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <exception cref="IxtadorException"> If 'name' is duplicate</exception>
        /// <exception cref="IxtadorException"> If 'propertySerialization' is true and 'propertyValue' is not IBinarySerializable</exception>
        void SetProperty(string name, object propertyValue);

        /// <summary>
        /// Unregisters the specified <paramref name="name"/> from PropertyExtender.
        /// </summary>
        /// <param name="name">The name to unregister.</param>
        void UnregisterProperty(string name);

        /// <summary>
        /// Returns an exact copy of the current extender.
        /// </summary>
        /// <returns>The extender clone.</returns>
        IPropertyExtender Clone();

        /// <summary>
        /// Returns all the registered property names in this object.
        /// </summary>
        /// <returns>All property names</returns>
        string[] GetRegisteredProperties();

        /// <summary>
        /// Checks if the current extender equals the specified <paramref name="extender"/>.
        /// </summary>
        /// <param name="extender">The extender to check equality-ness against.</param>
        /// <returns><c>true</c> if the extenders are equal</returns>
        bool IsExtenderEqual(IPropertyExtender extender);
    }
}
