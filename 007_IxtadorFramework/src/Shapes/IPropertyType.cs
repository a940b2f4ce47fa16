namespace Ixtador.Framework.Shapes
{
    using Ixtador.Framework.Serialize;

    /// <summary>
    /// A property that carries an integer type code, which lets it be matched up before or after
    /// binary serialization.
    /// </summary>
    public interface IPropertyType : IBinarySerializable
    {
        /// <summary>
        /// Returns the PropertyType value of this property.
        /// </summary>
        int PropertyType { get; }
    }
}
