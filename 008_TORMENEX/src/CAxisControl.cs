using System;
using System.Xml;

namespace TORMENEX
{
	/// <summary>
	/// CAxisControl: the controller type of each axis (X, Y, Z, R), kept under AXISCONTROL in the
	/// settings file, and the include slot that the command file gave each axis's library.
	/// </summary>
	public class CAxisControl : CBaseProperty
	{
		private EControlerType[] m_eControllerType = new EControlerType[4];
		private int[] m_nCommandFileIndex = new int[4];

		public CAxisControl()
		{
			setRoot("AXISCONTROL");
		}

		/// <summary>
		/// Names the axis library LMS_&lt;type&gt;.cmd that the command file includes.
		/// </summary>
		public EControlerType GetControllerType(EAxis axis)
		{
			return m_eControllerType[(int)axis];
		}

		public void SetCommandFileIndex_21(EAxis axis, int nIndex)
		{
			m_nCommandFileIndex[(int)axis] = nIndex;
		}

		public override void WriteXml(ref XmlTextWriter XmlWriter)
		{
			foreach (EAxis axis in Enum.GetValues(typeof(EAxis)))
				XmlWriter.WriteElementString("Axis" + axis.ToString(), m_eControllerType[(int)axis].ToString());
		}

		public override void ReadXml(XmlTextReader XmlReader)
		{
			try
			{
				GetXmlDoc().Load(XmlReader);
				foreach (EAxis axis in Enum.GetValues(typeof(EAxis)))
				{
					string zData = ReadTag("Axis" + axis.ToString());
					if (zData != null)
						m_eControllerType[(int)axis] = (EControlerType)Enum.Parse(typeof(EControlerType), zData);
				}
			}
			catch(Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
			finally
			{
				XmlReader.Close();
			}
		}
	}
}
