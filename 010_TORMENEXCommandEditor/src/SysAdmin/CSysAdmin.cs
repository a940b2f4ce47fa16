using System.Collections;

namespace TORMENEX.SysAdmin
{
	/// <summary>
	/// The user's session as the host keeps it: here the folders the user saved files into, the
	/// latest first.
	/// </summary>
	public class CSysAdmin
	{
		private ArrayList m_UserFolders = new ArrayList();

		public ArrayList UserFolders
		{
			get { return m_UserFolders; }
		}

		/// <summary>
		/// Moves the folder to the front of the list, adding it when it is new.
		/// </summary>
		public void InsertUserFolder(string zFolder)
		{
			m_UserFolders.Remove(zFolder);
			m_UserFolders.Insert(0, zFolder);
		}
	}
}
