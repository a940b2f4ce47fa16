/*
 * Exposes one element of a string-array property as its own editable string property, one
 * descriptor per index. Reads and writes go through the wrapped descriptor: the whole array is
 * fetched, one index is read or replaced, and the array is written back. The display name and
 * description come from resource keys on the wrapped property's CBasePropertyAttribute.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace TORMENEX
{
	//-----------------------------------------------------
	//                                                    &
	//  트리거 프로퍼티에서 비트별 출력 프로퍼티의 배열을  &
	// UI 편집하기 위해서 출력 각 비트에 대한 정보를 제공 &
	//-----------------------------------------------------
	public class UserIOPropertyDescriptor : PropertyDescriptor
	{
		private System.ComponentModel.PropertyDescriptor m_oBasePropDescriptor;
		
		/// <summary>
		/// Zero-based index into the wrapped array; the display name shows it plus one.
		/// </summary>
		private int m_nBit = 0;

		public UserIOPropertyDescriptor(System.ComponentModel.PropertyDescriptor propertyDescriptor, int nBit) : base(propertyDescriptor)
		{
			m_oBasePropDescriptor = propertyDescriptor;
			m_nBit = nBit;
		}

		//상속구현
		public override bool CanResetValue(object component)
		{
			return false;
		}
		public override Type ComponentType
		{
			get 
			{
				return m_oBasePropDescriptor.ComponentType;
			}
		}

		/// <summary>
		/// Scans only the first 12 entries, so the array needs at least 12 elements; matching
		/// ignores case, so "in1" equals "IN1".
		/// </summary>
		bool IsExist(String[] m_list,String zNameIO)
		{
			bool rtn = false;

			for(int i=0;i<12;i++)
			{
				if(m_list[i].ToUpper()==zNameIO.ToUpper())
				{
					rtn = true;
					break;
				}

			}

			return rtn;
		}
		public override Object GetValue(Object component)
		{
			string[] tempvalues;
			
			tempvalues = (string[])m_oBasePropDescriptor.GetValue(component);

			// The index is used directly, so it must be within the array's length.
			return tempvalues[m_nBit];
		}
		public override bool IsReadOnly
		{
			get 
			{
				return false;
			}
		}
		public override String Name
		{
			get 
			{
				return "Bit Number";
			}
		}
		public override Type PropertyType
		{
			get
			{
				return typeof(string);
			}
		}
		public override void ResetValue(Object component)
		{
		}
		public override void SetValue(Object component, Object value)
		{
			string[] tempvalues;
			
			tempvalues = (string[])m_oBasePropDescriptor.GetValue(component);

			// A value equal to any existing name, including the one already at this index, shows a
			// message and leaves the array unchanged.
			if(!IsExist(tempvalues,(string)value))
			{
				tempvalues[m_nBit] = (string)value;
				// The array is changed in place, then passed back to the wrapped descriptor's
				// SetValue.
				m_oBasePropDescriptor.SetValue(component , tempvalues);
			}
			else
				MessageBox.Show("Duplicate names");
		}
		public override bool ShouldSerializeValue(Object component)
		{
			return false;
		}

		// Retrieves the display name for the property.		
		public override String DisplayName
		{
			get
			{
				string dn="";
				string mResourceName = "";
				
				// If several such attributes exist, the last one wins; with none, the base display
				// name is used.
				foreach(Attribute oA in m_oBasePropDescriptor.Attributes)
				{
					if(oA is CBasePropertyAttribute)
					{
						mResourceName =((CBasePropertyAttribute)oA).ResourceName;
					}
				}
				
				if(mResourceName.Length > 0)
				{	
					dn = CResourceResolver.GetResourceText(mResourceName);
					
					// For index 0, the resource text gets "1" appended.
					dn += (m_nBit + 1).ToString();
					return dn;
				}
				else	
				{	dn = base.DisplayName;
					return dn;
				}
			}
		}
		
		public override String Description
		{
			get
			{
				string dn="";
				string mResourceName = "";
				
				foreach(Attribute oA in m_oBasePropDescriptor.Attributes)
				{
					if(oA is CBasePropertyAttribute)
					{
						mResourceName =((CBasePropertyAttribute)oA).ResourceDescriptionName;
					}
				}

				if(mResourceName.Length > 0)
				{
					return CResourceResolver.GetResourceText(mResourceName);
				}
				else
				{
					dn = base.Description;
					return dn;
				}
			}
		}
	}
}
