/*
 * Keeps named values in a Hashtable keyed by property name. A name must be added before
 * SetProperty can change it. AddProperty, RemoveProperty and SetProperty return false instead of
 * throwing when the name is already present or missing. GetProperty returns null both for a
 * missing name and for one added without a value.
 */
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
	public class DynamicPropertyHolder :IDynamicProperties
	{
		private Hashtable hsTable = new Hashtable();

		public bool AddProperty(string propertyName)
		{
			if(!IsPropertyAdded(propertyName))
			{
				this.hsTable.Add(propertyName, null);
				return true;
			}
			else
				return false;
		}
		public  bool AddProperty(string propertyName,object val)
		{
			if(!hsTable.ContainsKey (propertyName))
			{
				this.hsTable.Add(propertyName, val);
				return true;
			}
			else
				return false;
		}

		public  object GetProperty(string propertyName)
		{
			return hsTable[propertyName];
		}
		public bool IsPropertyAdded(string propertyName)
		{
			return hsTable.ContainsKey(propertyName);
		}
		public  bool RemoveProperty(string propertyName)
		{
			if(hsTable.ContainsKey(propertyName))
			{
				hsTable.Remove(propertyName);
				return true;
			}
			else
				return false;
		}
		public  bool SetProperty(string propertyName,object val)
		{
			if(hsTable.ContainsKey(propertyName))
			{
				hsTable[propertyName] = val;
				return true;
			}
			else
				return false;
		}

	}
}
