/*
 * Plain holder for one layer's color, two name fields, and its hide, lock and select flags.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Newtonsoft.Json.Linq;

namespace OblaTia.form

{
	internal class LayerData
	{
		public Color m_cColor;

		public string m_stName;

		public string m_stChangeName;

		public bool m_bHide;

		public bool m_bLock;

		public bool m_bSelect;
	}
}
