using System;
using System.ComponentModel;

namespace LORDERIA.ObjectLibrary.Dialog
{
	/// <summary>
	/// Summary description for GlobalizedPropertyDescriptor.
	/// </summary>
	public class GlobalizedPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// Every member except DisplayName, Description and Category simply forwards to this
		/// descriptor.
		/// </summary>
		private PropertyDescriptor basePropertyDescriptor;

		private string localizedName = "";
		private string localizedDescription = "";

		#region Constructor

		/// <summary>
		/// The base constructor copies the wrapped descriptor's name and attributes.
		/// </summary>
		public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor) : base(basePropertyDescriptor)
		{
			this.basePropertyDescriptor = basePropertyDescriptor;
		}

		#endregion

		#region Public override Properties

		public override Type ComponentType
		{ 
			get 
			{
				return basePropertyDescriptor.ComponentType;
			}
		}

		public override string DisplayName
		{ 
			get 
			{
				// Recomputed on every read, so resource changes show up without rebuilding the
				// descriptor.
				string globalizedName = "";

				// Look for GlobalizedPropertyAttributes to get the resource name
				foreach (Attribute attribute in basePropertyDescriptor.Attributes)
				{
					// The type must match exactly, so subclasses of GlobalizedPropertyAttribute
					// are ignored. With several matches, the last one wins.
					if (attribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
					{
						globalizedName = ((GlobalizedPropertyAttribute)attribute).Name;
					}
				}		

				// If there was not GlobalizedPropertyAttribute for localized name
				// assume string resource equals DisplayName
				// else use resource name from GlobalizedPropertyAttribute
				if (globalizedName.Length == 0)
				{
					// The plain display name is the fallback resource key, e.g. "Radius".
					globalizedName = basePropertyDescriptor.DisplayName;
				}

				// Get the string from the global string resource manager
				string localizedString = ResourceMgr.GetString(globalizedName);

				// Use base class to find out string if there is not localized name in the string resource
				localizedName = localizedString != null ? localizedString : basePropertyDescriptor.DisplayName;
						
				return localizedName; 
			}
		}

		public override string Description
		{ 
			get 
			{
				string globalizedDescription = "";

				// Look for GlobalizedPropertyAttributes to get the resource name
				foreach (Attribute attribute in basePropertyDescriptor.Attributes)
				{
					if (attribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
					{
						globalizedDescription = ((GlobalizedPropertyAttribute)attribute).Description;
					}
				}

				// If there was not GlobalizedPropertyAttribute for localized description
				// assume string resource equals DisplayName + "Description"
				// else use resource description from GlobalizedPropertyAttribute
				if (globalizedDescription.Length == 0)
				{
					// The key is built from the unlocalized display name: "Radius" looks up
					// "RadiusDescription". A missing resource yields an empty description, not the
					// key.
					globalizedDescription = basePropertyDescriptor.DisplayName + "Description";
				}

				// Get the string from the global string resource manager
				string localizedString = ResourceMgr.GetString(globalizedDescription);

				// Use an empty description if there is not localized description in the string resource
				localizedDescription = localizedString != null ? localizedString : "";
							
				return localizedDescription; 
			}
		}

		public override string Category
		{ 
			get 
			{
				string globalizedCategory = "";

				// Look for GlobalizedPropertyAttributes to get the resource name

				foreach (Attribute attribute in basePropertyDescriptor.Attributes)
				{
					if (attribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
					{
						globalizedCategory = ((GlobalizedPropertyAttribute)attribute).Category;
					}
				}

				// If there was not GlobalizedPropertyAttribute for localized category
				// assume string resource equals DisplayName + "Category"
				// else use resource category from GlobalizedPropertyAttribute
				if (globalizedCategory.Length == 0)
				{
					// Same pattern for the category: "Radius" looks up "RadiusCategory", and
					// "Miscellaneous" is used when no resource exists.
					globalizedCategory = basePropertyDescriptor.DisplayName + "Category";
				}

				// Get the string from the global string resource manager
				string localizedString = ResourceMgr.GetString(globalizedCategory);

				// Use "Miscellaneous" if there is not localized category in the string resource
				localizedDescription = localizedString != null ? localizedString : "Miscellaneous";
							
				return localizedDescription; 
			}
		}

		public override bool IsReadOnly
		{ 
			get	
			{
				return basePropertyDescriptor.IsReadOnly;
			}
		}

		public override string Name
		{ 
			get	
			{
				return basePropertyDescriptor.Name;
			}
		}

		public override Type PropertyType
		{ 
			get	
			{
				return basePropertyDescriptor.PropertyType;
			}
		}

		public override bool DesignTimeOnly
		{
			get
			{
				return basePropertyDescriptor.DesignTimeOnly;
			}
		}
		#endregion

		#region Public override methods

		public override bool CanResetValue(object component)
		{
			return basePropertyDescriptor.CanResetValue(component);
		}

		public override object GetValue(object component)
		{
			return basePropertyDescriptor.GetValue(component);
		}

		public override void ResetValue(object component)
		{
			basePropertyDescriptor.ResetValue(component);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return basePropertyDescriptor.ShouldSerializeValue(component);
		}

		public override void SetValue(object component, object value)
		{
			basePropertyDescriptor.SetValue(component, value);
		}
		#endregion
	}
}
