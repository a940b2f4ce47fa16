/*
 * Describes one indexed event property: a read-only name and data type and, when given, a list of
 * enum item strings, all fixed at construction.
 */
using System;
namespace TORMENEX
{
	/// <summary>
	/// Summmary Description.Class ProperyItem
	/// </summary>
	public class CPropertyItem 
	{
		private EDataType		m_eType;
		private string			m_zName				= "";
		/// <summary>
		/// Stays null when the two-argument constructor is used, so callers must check before
		/// reading it.
		/// </summary>
		private string[]		m_EnumItems			= null;
		public CPropertyItem(string zName, EDataType eType)
		{
			this.m_zName		=	zName;
			this.m_eType		=	eType;
		}
		public CPropertyItem(string zName, EDataType eType, string[] EnumItems)
		{
			this.m_zName		=	zName;
			this.m_eType		=	eType;
			this.m_EnumItems	=	EnumItems;
		}
		public string Name
		{
			get {return this.m_zName;}
		}
		public EDataType Type
		{
			get {return this.m_eType;}
		}
		public string[] EnumItems
		{
			get{return this.m_EnumItems;}
		}
	}
}
