namespace Lorderia.Framework.Extender
{
	/// <summary>
	/// Class must implement this interface to provide its PropertyType.
	/// </summary>
    public interface IPropertyType : Serialize.IBinarySerializable
    {
		/// <summary>
		/// Property type
		/// </summary>
        int PropertyType
        {
            // The integer that identifies the property kind, read when a property is serialized.
            get;
        }
    }
}
