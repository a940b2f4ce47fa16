namespace Lorderia.Framework.Extender
{
	/// <summary>
	/// Property extender children class shall implement this interface
	/// to return if a given value is equal to its property's value. 
	/// </summary>
	public interface IPropertyEquals
	{
		/// <summary>
		/// Lets extenders compare stored values by meaning rather than by object reference.
		/// </summary>
		bool IsPropertyEquals(object propertyValue);
	}

	/// <summary>
	/// Defines a interface for property extend mechanism.
	/// </summary>
    public interface IPropertyExtender : Serialize.IBinarySerializable
	{
		/// <summary>
		/// Gets a property value with specified property name.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <returns>The corresponding Property value.</returns>
		T GetProperty<T>(string name);

		/// <summary>
		/// Checking this first lets SetProperty and GetProperty be kept to names that are already
		/// registered.
		/// </summary>
		bool IsPropertyRegistered(string name);

		/// <summary>
		/// Register a property with given name and value.
		/// </summary>
		/// <param name="name">Property name</param>
		/// <param name="propertyValue">Property value</param>
		void RegisterProperty(string name, object propertyValue);

		/// <summary>
		/// Set a property to a given Value.
		/// </summary>
		/// <param name="name">Property name></param>
		/// <param name="propertyValue">Property value</param>
		void SetProperty(string name, object propertyValue);


		/// <summary>
		/// Unregister a property with specified property name.
		/// </summary>
		/// <param name="name">Property name</param>
		void UnregisterProperty(string name);

		/// <summary>
		/// Clone current property extender into an new instance.
		/// </summary>
		/// <returns>IPropertyExtender instance</returns>
		IPropertyExtender Clone();

        /// <summary>
        /// Get registered property names.
        /// </summary>
        /// <returns>An string array of registered property names</returns>
        string[] GetRegisteredProperties();

		/// <summary>
		/// Check if the given property extender is same as this instance
		/// </summary>
		/// <param name="extender">Given extender to be compared.</param>
		/// <returns>Two extender are equal if return value is TRUE</returns>
		bool IsExtenderEqual(IPropertyExtender extender);
	}
}
