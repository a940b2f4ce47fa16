/*
 * Keeps named values in a Hashtable keyed by property name, where a name must be added before
 * SetProperty will store a value for it. Each mutating method's bool result tells whether the
 * table changed, so duplicate adds and sets or removes of absent names return false and leave it
 * as it was.
 */
using System.Collections;
using LORDERIA.UtilityLibrary;
using System.Drawing.Drawing2D;

namespace LORDERIA.ObjectLibrary
{
	public class DynamicPropertyHolder:IDynamicProperties
	{
		private Hashtable hsTable = new Hashtable();
		public DynamicPropertyHolder()
		{				
		}
		public bool AddProperty(string propertyName)
		{
			if(!IsPropertyAdded(propertyName))
			{
				hsTable.Add(propertyName,null);
				return true;
			}
			return false;
		}
		public bool AddProperty(string propertyName,object val)
		{
			if(!hsTable.ContainsKey(propertyName))
			{
				hsTable.Add(propertyName,val);
				return true;
			}
			return false;
		}
		public bool RemoveProperty(string propertyName)
		{
			if(hsTable.ContainsKey(propertyName))
			{
				hsTable.Remove(propertyName);
				return true;
			}
			return false;
		}
		public bool SetProperty(string propertyName, object val)
		{
			if(hsTable.ContainsKey(propertyName))
			{
				hsTable[propertyName] =val;
				return true;
			}
			return false;
		}
		public object GetProperty(string propertyName)
		{			
			// Hashtable's indexer returns null for an absent key, so a missing name and a name
			// added without a value both give null here.
			return hsTable[propertyName];
		}
		public bool IsPropertyAdded(string propertyName)
		{		
			return hsTable.ContainsKey(propertyName);
		}
		 
	}
}
