/*
 * Declares a predicate delegate that answers true or false for one reflected property.
 */
using System.Reflection;

namespace Ixtador.Framework.Serialize
{
    public delegate bool PropertySerializationCallback(PropertyInfo propertyInfo);
}
