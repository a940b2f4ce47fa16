namespace Ixtador.Framework.Shapes
{
    /// <summary>
    /// Interface to compare one value to another
    /// </summary>
    public interface IPropertyEquals
    {
        /// <summary>
        /// Checks if two properties are equal.
        /// </summary>
        /// <param name="propertyValue">The property value to compare with itself.</param>
        /// <returns>True if they are equal</returns>
        /// <remarks>
        /// The convention followed is: 
        /// Let's say that you check to see if value1.IsPropertyEquals(value2) - the definition of what this means 
        /// is that if value2 has the same or more state than value1, this returns true.
        /// E.g. If value2 has some state values initialized, and value1 has none, they are not equal.
        /// If value1 has some state values initialized, and value2 has all/more, they are equal.
        /// If both have alll/more, they are also equal.
        /// </remarks>
        bool IsPropertyEquals(object propertyValue);
    }
}
