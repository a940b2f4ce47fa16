using System;

namespace TORMENEX.TextEditor
{
	/// <summary>
	/// What the find dialogs ask the editor to look for: the text, whether case must match, whether
	/// only whole words count, and the direction.
	/// </summary>
	public class SearchEventArgs : EventArgs
	{
		private string m_zFindText;
		private bool m_bMatchCase;
		private bool m_bMatchWholeWord;
		private bool m_bSearchUp;

		public SearchEventArgs(string zFindText, bool bMatchCase, bool bMatchWholeWord, bool bSearchUp)
		{
			m_zFindText = zFindText;
			m_bMatchCase = bMatchCase;
			m_bMatchWholeWord = bMatchWholeWord;
			m_bSearchUp = bSearchUp;
		}

		public string FindText { get { return m_zFindText; } }
		public bool MatchCase { get { return m_bMatchCase; } }
		public bool MatchWholeWord { get { return m_bMatchWholeWord; } }
		public bool SearchUp { get { return m_bSearchUp; } }
	}

	/// <summary>
	/// A search together with the text that replaces each match.
	/// </summary>
	public class ReplaceEventArgs : SearchEventArgs
	{
		private string m_zReplaceText;

		public ReplaceEventArgs(string zFindText, string zReplaceText, bool bMatchCase, bool bMatchWholeWord, bool bSearchUp)
			: base(zFindText, bMatchCase, bMatchWholeWord, bSearchUp)
		{
			m_zReplaceText = zReplaceText;
		}

		public string ReplaceText { get { return m_zReplaceText; } }
	}
}
