/*
 * Offers the strings in the static extList as a property's standard values. extList is read on
 * each request, so every property using this converter shares its current contents.
 */
using System.ComponentModel;

namespace LORDERIA.Hatching.PropertyHandling
{
	public class FileNameConverter : StringConverter 
	{
		public static string[] extList;
			
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
		{
			return new StandardValuesCollection(extList);
		}
	}
}
