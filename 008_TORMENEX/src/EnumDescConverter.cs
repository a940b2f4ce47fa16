using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Resources;
using System.Reflection;
namespace TORMENEX
{
	/// <summary>
	/// Maps aperture enum names to display text through arrStringHash. Rows 0 to 2 hold the
	/// declared description (column 0), the enum name (column 1) and the local description (column
	/// 2).
	/// </summary>
	public class EnumDescConverter : EnumConverter
	{
		protected Type		tVal;
		protected string[,]	arrStringHash;

		#region Static
		public static string	GetEnumDescription(Enum value)
		{
			FieldInfo fi		=	value.GetType().GetField(value.ToString());
			DescriptionAttribute[] attributes	= (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute),false);
			// Falls back to the enum name when the field has no DescriptionAttribute.
			return (attributes.Length > 0) ? attributes[0].Description : value.ToString();
		}
		public static void		SetEnumDescription(Enum value,string des)
		{
			FieldInfo fi		=	value.GetType().GetField(value.ToString());
			fi.SetValue(value,des,BindingFlags.Default,null,null);
		}
		public static string	GetEnumDescription(Type value,string zName)
		{
			FieldInfo fi		=	value.GetField(zName);
			DescriptionAttribute[] attributes	= (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute),false);
			return (attributes.Length > 0) ? attributes[0].Description : zName;
		}
		public static object	GetEnumValue(Type value, string zDescription)
		{
			FieldInfo[] fiArray= value.GetFields();
			// Each field matches on its Description first, then on its own name. A string that
			// matches neither is returned unchanged, so callers may get a string instead of an
			// enum value.
			foreach (FieldInfo fi in fiArray)
			{
				DescriptionAttribute[] attributes	= (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute),false);
				if (attributes.Length > 0)
				{
					if(attributes[0].Description == zDescription)
					{
						// The enum field is static, so GetValue ignores its argument.
						return fi.GetValue(fi.Name);
					}
				}
				if(fi.Name == zDescription)
				{
					return fi.GetValue(fi.Name);
				}
			}
			return zDescription;
		}
		#endregion
		public EnumDescConverter(Type type) : base(type)
		{
			tVal		=	type;
			InitLocalDescStrings(ref arrStringHash);
		}
		/// <summary>
		/// Origial Enumeration value To OurDeclared String Or Original Unchanged String
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// to string
			if(value is Enum && destinationType==typeof(string))
			{
				//We Need to Do Comparing do avoid duplication,so that we should get the reference string from eunum value
				//value could be a enum value,OurDeclaraedDesc,LocalDesc or original un changed string
				return GetLocalDescFromValue(value.ToString());
			}
			// A string is treated as a field name and turned into its declared description.
			if(value is string && destinationType==typeof(string))
			{
				return GetEnumDescription(tVal,(string)value);
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if(value is string)
			{
				//We Need to Do Comparing do avoid duplication,so that we should get the reference string from eunum value
				//value could be a Our declared descstring,local desc string or original declared Unchanged string
				string zDecl	=	GetDeclaredDescFromLocalDesc(value.ToString());
				if(zDecl.Length > 0)
					value	=	zDecl;
				// The local description is first mapped back to the declared one, which
				// GetEnumValue then matches. For example, Small (.060) gives Aperture Size SMALL,
				// which gives the Aperture1 value.
				return GetEnumValue(tVal,(string)value);
			}
			if(value is Enum)
			{
				// get description of actual value
				return GetEnumDescription((Enum)value);
			}
			return base.ConvertFrom(context, culture, value);
		}
		public void InitLocalDescStrings(ref string[,] arrStringHash)
		{
			// Alloc memory
			arrStringHash	=	new string[256,256];
			// Only rows 0 to 2 are filled, and both lookups below scan just those rows.
			arrStringHash[0,2]	= AppNone	;
			arrStringHash[1,2]	= AppSmall	;
			arrStringHash[2,2]	= AppLarge	;
			arrStringHash[0,0]	= "Aperture Size NONE";// Declared Desc
			arrStringHash[0,1]	= "Aperture0";//Enum Value
			arrStringHash[1,0]	= "Aperture Size SMALL";// Declared Desc
			arrStringHash[1,1]	= "Aperture1";//Enum Value
			arrStringHash[2,0]	= "Aperture Size LARGE";// Declared Desc
			arrStringHash[2,1]	= "Aperture2";//Enum Value
		}
		public string GetDeclaredDescFromLocalDesc(string zStr)
		{
			string zRet		=	"";
			// With no match the result stays empty.
			for(int i = 0; i <= 2;i++)
			{
				if(arrStringHash[i,2] == zStr)
				{
					zRet	=	arrStringHash[i,0];
					break;
				}
			}
			return zRet;
		}
		public string GetLocalDescFromValue(string zStr)
		{
			string zRet		=	"";
			// An enum name outside Aperture0 to Aperture2 yields an empty string.
			for(int i = 0; i <= 2;i++)
			{
				if(arrStringHash[i,1] == zStr)
				{
					zRet	=	arrStringHash[i,2];
					break;
				}
			}
			return zRet;
		}
		#region Declaration of Local Description
		public	static	string	AppNone			= "None";
		public	static	string	AppSmall		= "Small (.060)";
		public	static	string	AppLarge		= "Large (.080)";
		#endregion
	}
}
