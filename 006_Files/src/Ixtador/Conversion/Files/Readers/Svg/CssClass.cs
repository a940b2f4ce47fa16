/*
 * Holds a named CSS class and the list of SvgAttribute entries it declares, with a lookup by
 * property name. Two instances count as equal when their names match and they hold the same number
 * of attributes; the attributes themselves are not compared. The parameterless default instance
 * leaves name and properties null, so members that read them throw NullReferenceException.
 */
using System.Collections.Generic;
using Ixtador.Conversion.Files.Writers.Svg;

namespace Ixtador.Conversion.Files.Readers.Svg
{
	/// <summary>
	/// The a terminology declaration made up of attributes
	/// </summary>
	public struct CssClass
	{
		#region Variables

		private string name;
		/// <summary>
		/// Created in the constructor; Properties returns this same list, so callers fill it in
		/// place.
		/// </summary>
		private IList<SvgAttribute> properties;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="CssClass"/> structure.
		/// </summary>
		/// <param name="name">The name of the class.</param>
		public CssClass(string name)
		{
			this.name = name;
			properties = new List<SvgAttribute>();
		}

		#region Properties

		/// <summary>
		/// Gets the name of the css class.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return name; }
		}


        /// <summary>
        /// gets the properties representation of the css attriubute usage descriptions
        /// </summary>
        public IList<SvgAttribute> Properties
		{
			get { return properties; }
		}

		#endregion

        /// <summary>
        /// determines if the class has a particular property
        /// checks classes referenced within individual attributes as well as the attribute class name itself
        /// </summary>
        /// <param name="propertyName">the name of the property to test for usage</param>
        /// <returns>true if the property name exists, false if not</returns>
        public bool ContainsProperty(string propertyName)
		{
			bool result = false;
			// Matches an attribute whose name is propertyName, or, for an attribute named "class",
			// any of its values equal to propertyName. The comparison is exact and case-sensitive.
			for (int i = 0; i < properties.Count; i++)
			{
				if (properties[i].Name == "class")
				{
					for (int e = 0; e < properties[i].Values.Count; e++)
					{
						if (properties[i].Values[e].AttributeValue == propertyName)
						{
							result = true;
							break;
						}
					}
				}
				else if (properties[i].Name == propertyName)
				{
					result = true;
					break;
				}
			}
			return result;
		}

        /// <inheritdoc />
		public bool Equals(CssClass other)
		{
			if (name != other.name) return false;
			return properties.Count == other.properties.Count;
		}

        /// <inheritdoc />
		public override int GetHashCode()
		{
			// Agrees with Equals, because equal instances share the name and the count; for name
			// "red" with 2 properties the hash is 3 ^ 2 = 1.
			return name.Length ^ properties.Count;
		}

        /// <inheritdoc />
		public override bool Equals(object obj)
		{
			// Null or any non-CssClass object gives false.
			if (!(obj is CssClass)) return false;
			return Equals((CssClass) obj);
		}

        /// <summary>
        /// comparison operator to determine if a css class is the same object as another
        /// </summary>
        /// <param name="value1">reference value 1</param>
        /// <param name="value2">reference value 2</param>
        /// <returns>true if the items are the same, false if not</returns>
        public static bool operator ==(CssClass value1, CssClass value2)
		{
			// comparing two CssClasss, these will be equal if all the properties of one are the same as all the properties of the other
			return value1.Equals(value2);
		}

		/// <summary>
		/// Implements the operator !=, comparing that something is not equal
		/// </summary>
		public static bool operator !=(CssClass value1, CssClass value2)
		{
			return !value1.Equals(value2);
		}
	}
}
