/*
 * Holds one date or time code part: its format kind, defaulting to YYYY, and its separator,
 * defaulting to a hyphen.
 */
using System;
namespace TORMENEX
{
	/// <summary>
	/// Summary description for CDateCodeType.
	/// </summary>
	public class CDateCodeType
	{
		private EDateCodeType	type			= EDateCodeType.YYYY;
		private string			separator		= "-";

		public CDateCodeType(){}
		public EDateCodeType Type
		{
			get{return type;}
			set{type = value;}
		}
		public string Separator
		{
			get{return separator;}
			set{separator = value;}
		}
	}
}
