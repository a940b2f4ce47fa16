using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TORMENEX.TextEditor
{
	public delegate void CaretChangedEventHandler(object sender, int line);
	public delegate void EnableCutCopyDeleteMenusEventHandler(object sender, bool enable);
	public delegate void ErrorEventHandler(object sender, string error);
	public delegate void InformationEventHandler(object sender, string info);

	/// <summary>
	/// The editor of one laser command file, on a RichTextBox: a gutter with line numbers,
	/// bookmarks and the compiler's error and warning marks (their text as a tool tip), a second
	/// view of the same text (Split), find and replace, block comments with "!", indenting of
	/// FOR/NEXT and FUNCTION/ENDFUNCTION blocks, and printing. Lines count from 0.
	/// </summary>
	public class Editor : UserControl
	{
		private const string CommentMark = "!";
		private const string IndentStep = "  ";

		private RichTextBox m_Box;
		private RichTextBox m_SplitBox;
		private RichTextBox m_Active;
		private SplitContainer m_SplitContainer;
		private Panel m_Gutter;
		private ToolTip m_ToolTip;
		private List<int> m_Bookmarks = new List<int>();
		private SortedDictionary<int, string> m_Errors = new SortedDictionary<int, string>();
		private SortedDictionary<int, string> m_Warnings = new SortedDictionary<int, string>();
		private bool m_bModified = false;
		private bool m_bSyncing = false;
		private bool m_bShowSpaces = false;
		private bool m_bShowTabs = false;
		private PrintDocument m_PrintDocument;
		private int m_nPrintLine = 0;

		public event CaretChangedEventHandler CaretChanged;
		public event EnableCutCopyDeleteMenusEventHandler EnableCutCopyDeleteMenus;
		public event ErrorEventHandler ErrorText;
		public event InformationEventHandler StatusInformation;
		/// <summary>
		/// Every key typed into either view, read-only or not.
		/// </summary>
		public event EventHandler<KeyPressEventArgs> LMSKeyPress;

		public Editor()
		{
			m_Box = NewView();
			m_SplitBox = NewView();
			m_Active = m_Box;

			m_Gutter = new Panel();
			m_Gutter.Dock = DockStyle.Left;
			m_Gutter.BackColor = SystemColors.Control;
			m_Gutter.Paint += new PaintEventHandler(Gutter_Paint);
			m_Gutter.MouseMove += new MouseEventHandler(Gutter_MouseMove);
			m_ToolTip = new ToolTip();

			m_SplitContainer = new SplitContainer();
			m_SplitContainer.Dock = DockStyle.Fill;
			m_SplitContainer.Orientation = Orientation.Horizontal;
			m_SplitContainer.Panel1.Controls.Add(m_Box);
			m_SplitContainer.Panel1.Controls.Add(m_Gutter);
			m_SplitContainer.Panel2.Controls.Add(m_SplitBox);
			m_SplitContainer.Panel2Collapsed = true;
			Controls.Add(m_SplitContainer);

			m_PrintDocument = new PrintDocument();
			m_PrintDocument.BeginPrint += delegate { m_nPrintLine = 0; };
			m_PrintDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
			ActiveControl = m_Box;
			UpdateGutterWidth();
		}

		private RichTextBox NewView()
		{
			RichTextBox box = new RichTextBox();
			box.Dock = DockStyle.Fill;
			box.AcceptsTab = true;
			box.DetectUrls = false;
			box.HideSelection = false;
			box.WordWrap = false;
			box.TextChanged += new EventHandler(Box_TextChanged);
			box.SelectionChanged += new EventHandler(Box_SelectionChanged);
			box.VScroll += delegate { m_Gutter.Invalidate(); };
			box.Resize += delegate { m_Gutter.Invalidate(); };
			box.Enter += delegate(object sender, EventArgs e) { m_Active = (RichTextBox)sender; };
			box.KeyPress += delegate(object sender, KeyPressEventArgs e) { if (LMSKeyPress != null) LMSKeyPress(this, e); };
			return box;
		}

		#region Properties
		public override string Text
		{
			get { return m_Box.Text; }
			set { m_Box.Text = value; }
		}

		/// <summary>
		/// Set by every change of the text, cleared only by the host.
		/// </summary>
		public bool Modified
		{
			get { return m_bModified; }
			set { m_bModified = value; }
		}

		public bool ReadOnly
		{
			get { return m_Box.ReadOnly; }
			set { m_Box.ReadOnly = m_SplitBox.ReadOnly = value; }
		}

		/// <summary>
		/// The document that Print and PrintPreview print; page setup changes its settings.
		/// </summary>
		public PrintDocument PrintDocument
		{
			get { return m_PrintDocument; }
		}

		public bool ShowLineNumbers
		{
			get { return m_Gutter.Visible; }
			set { m_Gutter.Visible = value; }
		}

		/// <summary>
		/// Kept as set; a RichTextBox has no marks for blanks and tabs to show.
		/// </summary>
		public bool ShowSpaces
		{
			get { return m_bShowSpaces; }
			set { m_bShowSpaces = value; }
		}

		public bool ShowTabs
		{
			get { return m_bShowTabs; }
			set { m_bShowTabs = value; }
		}

		public int TotalNumberOfLines
		{
			get { return m_Box.GetLineFromCharIndex(m_Box.TextLength) + 1; }
		}
		#endregion

		#region Editing
		public string SelectedText()
		{
			return m_Active.SelectedText;
		}

		public bool IsFocused()
		{
			return ContainsFocus;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			m_Active.Focus();
		}

		public void Clear() { m_Box.Clear(); }
		public void Cut() { m_Active.Cut(); }
		public void Copy() { m_Active.Copy(); }
		public void Paste() { m_Active.Paste(); }
		public void SelectAll() { m_Active.SelectAll(); }
		public void Undo() { m_Active.Undo(); }
		public void Redo() { m_Active.Redo(); }

		public void Delete()
		{
			if (!ReadOnly && m_Active.SelectionLength > 0)
				m_Active.SelectedText = "";
		}

		/// <summary>
		/// Opens or closes the second view of the text below the first.
		/// </summary>
		public void Split()
		{
			m_SplitContainer.Panel2Collapsed = !m_SplitContainer.Panel2Collapsed;
			if (m_SplitContainer.Panel2Collapsed)
				m_Box.Focus();
			else
				CopyText(m_Box, m_SplitBox);
		}

		private void CopyText(RichTextBox from, RichTextBox to)
		{
			m_bSyncing = true;
			int nStart = to.SelectionStart;
			to.Text = from.Text;
			to.Select(Math.Min(nStart, to.TextLength), 0);
			m_bSyncing = false;
		}

		private void Box_TextChanged(object sender, EventArgs e)
		{
			if (m_bSyncing)
				return;
			m_bModified = true;
			if (!m_SplitContainer.Panel2Collapsed)
				CopyText((RichTextBox)sender, sender == m_Box ? m_SplitBox : m_Box);
			UpdateGutterWidth();
			m_Gutter.Invalidate();
		}

		private void Box_SelectionChanged(object sender, EventArgs e)
		{
			RichTextBox box = (RichTextBox)sender;
			if (m_bSyncing || box != m_Active)
				return;
			if (CaretChanged != null)
				CaretChanged(this, box.GetLineFromCharIndex(box.SelectionStart) + 1);
			if (EnableCutCopyDeleteMenus != null)
				EnableCutCopyDeleteMenus(this, box.SelectionLength > 0);
			m_Gutter.Invalidate();
		}

		public void LoadFile(string zFileName)
		{
			string zText = File.ReadAllText(zFileName, Encoding.Default);
			m_Bookmarks.Clear();
			ClearAllErrorMarks();
			m_Box.Text = zText;
			m_Box.Select(0, 0);
		}

		/// <summary>
		/// Writes the text with Windows line ends, as the command files are made.
		/// </summary>
		public void SaveFile(string zFileName)
		{
			File.WriteAllBytes(zFileName, Encoding.Default.GetBytes(Regex.Replace(m_Box.Text, "\r?\n", "\r\n")));
		}

		/// <summary>
		/// Puts the caret at the start of the line; lines out of range go to the first or last.
		/// </summary>
		public void JumpTo(int nLine)
		{
			nLine = Math.Max(0, Math.Min(nLine, TotalNumberOfLines - 1));
			m_Active.Select(m_Active.GetFirstCharIndexFromLine(nLine), 0);
			m_Active.ScrollToCaret();
			m_Active.Focus();
		}

		private int CurrentLine
		{
			get { return m_Active.GetLineFromCharIndex(m_Active.SelectionStart); }
		}

		/// <summary>
		/// Runs fEdit on each line the selection touches, last line first, and selects the lines
		/// again afterwards.
		/// </summary>
		private void EditSelectedLines(Action<int> fEdit)
		{
			if (ReadOnly)
				return;
			int nFirst = m_Active.GetLineFromCharIndex(m_Active.SelectionStart);
			int nLast = m_Active.GetLineFromCharIndex(m_Active.SelectionStart + Math.Max(m_Active.SelectionLength - 1, 0));
			for (int i = nLast; i >= nFirst; i--)
				fEdit(i);
			int nStart = m_Active.GetFirstCharIndexFromLine(nFirst);
			int nEnd = (nLast + 1 < TotalNumberOfLines) ? m_Active.GetFirstCharIndexFromLine(nLast + 1) : m_Active.TextLength;
			m_Active.Select(nStart, nEnd - nStart);
		}

		private string LineText(int nLine)
		{
			int nStart = m_Active.GetFirstCharIndexFromLine(nLine);
			int nEnd = (nLine + 1 < TotalNumberOfLines) ? m_Active.GetFirstCharIndexFromLine(nLine + 1) : m_Active.TextLength;
			return m_Active.Text.Substring(nStart, nEnd - nStart).TrimEnd('\r', '\n');
		}

		public void BlockComment()
		{
			EditSelectedLines(delegate(int nLine)
			{
				m_Active.Select(m_Active.GetFirstCharIndexFromLine(nLine), 0);
				m_Active.SelectedText = CommentMark;
			});
		}

		/// <summary>
		/// Takes the first comment mark off each selected line that starts with one after its
		/// indent.
		/// </summary>
		public void BlockUncomment()
		{
			EditSelectedLines(delegate(int nLine)
			{
				string zLine = LineText(nLine);
				string zTrimmed = zLine.TrimStart();
				if (zTrimmed.StartsWith(CommentMark))
				{
					m_Active.Select(m_Active.GetFirstCharIndexFromLine(nLine) + zLine.Length - zTrimmed.Length, CommentMark.Length);
					m_Active.SelectedText = "";
				}
			});
		}

		/// <summary>
		/// Indents the whole text by its blocks: the lines inside FOR ... NEXT and FUNCTION ...
		/// ENDFUNCTION move one step in, as the command files are written.
		/// </summary>
		public void IndentLines()
		{
			if (ReadOnly)
				return;
			StringBuilder sb = new StringBuilder();
			int nDepth = 0;
			string[] lines = Regex.Split(m_Active.Text, "\r?\n");
			for (int i = 0; i < lines.Length; i++)
			{
				string zLine = lines[i].Trim();
				string zWord = Regex.Match(zLine, @"^\w+").Value.ToUpperInvariant();
				if ((zWord == "NEXT" || zWord == "ENDFUNCTION") && nDepth > 0)
					nDepth--;
				if (zLine.Length > 0)
					for (int j = 0; j < nDepth; j++)
						sb.Append(IndentStep);
				sb.Append(zLine);
				if (i < lines.Length - 1)
					sb.Append("\r\n");
				if (zWord == "FOR" || zWord == "FUNCTION")
					nDepth++;
			}
			int nLine = CurrentLine;
			m_Active.SelectAll();
			m_Active.SelectedText = sb.ToString();
			JumpTo(nLine);
		}
		#endregion

		#region Find and replace
		/// <summary>
		/// Where the next match starts, searching down from nFrom or up from before it; -1 when
		/// there is none.
		/// </summary>
		private int FindFrom(SearchEventArgs e, int nFrom)
		{
			string zText = m_Active.Text;
			string zFind = e.FindText;
			if (string.IsNullOrEmpty(zFind))
				return -1;
			StringComparison cmp = e.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			int nIdx = e.SearchUp ? (nFrom > 0 ? zText.LastIndexOf(zFind, nFrom - 1, cmp) : -1) : zText.IndexOf(zFind, Math.Min(nFrom, zText.Length), cmp);
			while (nIdx >= 0 && e.MatchWholeWord && !IsWholeWord(zText, nIdx, zFind.Length))
				nIdx = e.SearchUp ? (nIdx > 0 ? zText.LastIndexOf(zFind, nIdx - 1, cmp) : -1) : zText.IndexOf(zFind, nIdx + 1, cmp);
			return nIdx;
		}

		private static bool IsWholeWord(string zText, int nIdx, int nLength)
		{
			bool bBefore = nIdx == 0 || !IsWordChar(zText[nIdx - 1]);
			bool bAfter = nIdx + nLength >= zText.Length || !IsWordChar(zText[nIdx + nLength]);
			return bBefore && bAfter;
		}

		private static bool IsWordChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		/// <summary>
		/// Selects the next match after the selection (or before it, searching up), going round
		/// the text once; says so through StatusInformation when there is none unless bSilent.
		/// </summary>
		private bool Find(SearchEventArgs e, bool bSilent)
		{
			int nFrom = e.SearchUp ? m_Active.SelectionStart : m_Active.SelectionStart + m_Active.SelectionLength;
			int nIdx = FindFrom(e, nFrom);
			if (nIdx < 0)
				nIdx = FindFrom(e, e.SearchUp ? m_Active.TextLength : 0);
			if (nIdx < 0)
			{
				if (!bSilent && StatusInformation != null)
					StatusInformation(this, "\"" + e.FindText + "\" was not found.");
				return false;
			}
			m_Active.Select(nIdx, e.FindText.Length);
			m_Active.ScrollToCaret();
			return true;
		}

		public void FindText(SearchEventArgs e)
		{
			Find(e, false);
		}

		public void SilentFind(SearchEventArgs e)
		{
			Find(e, true);
		}

		/// <summary>
		/// Bookmarks every line that holds a match.
		/// </summary>
		public void FindAndMarkAllText(SearchEventArgs e)
		{
			SearchEventArgs down = new SearchEventArgs(e.FindText, e.MatchCase, e.MatchWholeWord, false);
			int nCount = 0;
			for (int nIdx = FindFrom(down, 0); nIdx >= 0; nIdx = FindFrom(down, nIdx + 1))
			{
				int nLine = m_Active.GetLineFromCharIndex(nIdx);
				if (!m_Bookmarks.Contains(nLine))
					m_Bookmarks.Add(nLine);
				nCount++;
			}
			m_Gutter.Invalidate();
			if (StatusInformation != null)
				StatusInformation(this, nCount.ToString() + " occurrence(s) of \"" + e.FindText + "\" marked.");
		}

		private bool SelectionMatches(SearchEventArgs e)
		{
			return m_Active.SelectionLength > 0 && string.Compare(m_Active.SelectedText, e.FindText,
				e.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// Replaces the selection when it is a match, then selects the next match.
		/// </summary>
		public void ReplaceText(ReplaceEventArgs e)
		{
			if (ReadOnly)
				return;
			if (SelectionMatches(e))
				m_Active.SelectedText = e.ReplaceText;
			Find(e, false);
		}

		public void ReplaceAll(ReplaceEventArgs e)
		{
			if (ReadOnly)
				return;
			SearchEventArgs down = new SearchEventArgs(e.FindText, e.MatchCase, e.MatchWholeWord, false);
			int nCount = 0;
			for (int nIdx = FindFrom(down, 0); nIdx >= 0; nIdx = FindFrom(down, nIdx + e.ReplaceText.Length))
			{
				m_Active.Select(nIdx, e.FindText.Length);
				m_Active.SelectedText = e.ReplaceText;
				nCount++;
			}
			if (StatusInformation != null)
				StatusInformation(this, nCount.ToString() + " occurrence(s) replaced.");
		}
		#endregion

		#region Bookmarks and marks
		public void ToggleEditorBookmark()
		{
			int nLine = CurrentLine;
			if (!m_Bookmarks.Remove(nLine))
				m_Bookmarks.Add(nLine);
			m_Gutter.Invalidate();
		}

		/// <summary>
		/// Goes to the nearest bookmark after the caret's line, or round to the first.
		/// </summary>
		public void NextEditorBookmark()
		{
			if (m_Bookmarks.Count == 0)
				return;
			m_Bookmarks.Sort();
			int nLine = m_Bookmarks.Find(delegate(int n) { return n > CurrentLine; });
			JumpTo(m_Bookmarks.Exists(delegate(int n) { return n > CurrentLine; }) ? nLine : m_Bookmarks[0]);
		}

		public void PreviousEditorBookmark()
		{
			if (m_Bookmarks.Count == 0)
				return;
			m_Bookmarks.Sort();
			int nLine = m_Bookmarks.FindLast(delegate(int n) { return n < CurrentLine; });
			JumpTo(m_Bookmarks.Exists(delegate(int n) { return n < CurrentLine; }) ? nLine : m_Bookmarks[m_Bookmarks.Count - 1]);
		}

		public void RemoveAllEditorBookmarks()
		{
			m_Bookmarks.Clear();
			m_Gutter.Invalidate();
		}

		/// <summary>
		/// Marks the line in the gutter; the tool tip there names the fault and its culprit.
		/// </summary>
		public void MarkError(int nLine, string zToolTip, string zCulprit)
		{
			m_Errors[nLine] = zToolTip + (string.IsNullOrEmpty(zCulprit) ? "" : " (" + zCulprit + ")");
			m_Gutter.Invalidate();
		}

		public void MarkWarning(int nLine, string zToolTip, string zCulprit)
		{
			m_Warnings[nLine] = zToolTip + (string.IsNullOrEmpty(zCulprit) ? "" : " (" + zCulprit + ")");
			m_Gutter.Invalidate();
		}

		public void ClearAllErrorMarks()
		{
			m_Errors.Clear();
			m_Warnings.Clear();
			m_Gutter.Invalidate();
		}

		private void UpdateGutterWidth()
		{
			int nDigits = Math.Max(3, TotalNumberOfLines.ToString().Length);
			m_Gutter.Width = TextRenderer.MeasureText(new string('9', nDigits), Font).Width + 22;
		}

		private int LineAt(int nY)
		{
			return m_Box.GetLineFromCharIndex(m_Box.GetCharIndexFromPosition(new Point(1, nY)));
		}

		private void Gutter_Paint(object sender, PaintEventArgs e)
		{
			int nLines = TotalNumberOfLines;
			int nHeight = Font.Height;
			for (int nLine = LineAt(0); nLine < nLines; nLine++)
			{
				int nY = m_Box.GetPositionFromCharIndex(m_Box.GetFirstCharIndexFromLine(nLine)).Y;
				if (nY > m_Gutter.Height)
					break;
				Rectangle mark = new Rectangle(2, nY + 2, 10, Math.Max(nHeight - 4, 4));
				if (m_Bookmarks.Contains(nLine))
					e.Graphics.FillRectangle(Brushes.SteelBlue, mark);
				if (m_Errors.ContainsKey(nLine))
					e.Graphics.FillEllipse(Brushes.Red, mark);
				else if (m_Warnings.ContainsKey(nLine))
					e.Graphics.FillEllipse(Brushes.Orange, mark);
				TextRenderer.DrawText(e.Graphics, (nLine + 1).ToString(), Font, new Rectangle(14, nY, m_Gutter.Width - 16, nHeight),
					SystemColors.GrayText, TextFormatFlags.Right);
			}
		}

		private void Gutter_MouseMove(object sender, MouseEventArgs e)
		{
			int nLine = LineAt(e.Y);
			string zTip = m_Errors.ContainsKey(nLine) ? m_Errors[nLine] : (m_Warnings.ContainsKey(nLine) ? m_Warnings[nLine] : "");
			if (m_ToolTip.GetToolTip(m_Gutter) != zTip)
				m_ToolTip.SetToolTip(m_Gutter, zTip);
		}
		#endregion

		#region Printing
		public void Print()
		{
			try
			{
				PrintDialog dlg = new PrintDialog();
				dlg.Document = m_PrintDocument;
				if (dlg.ShowDialog() == DialogResult.OK)
					m_PrintDocument.Print();
			}
			catch (Exception e)
			{
				if (ErrorText != null)
					ErrorText(this, e.Message);
			}
		}

		public void PrintPreview()
		{
			try
			{
				PrintPreviewDialog dlg = new PrintPreviewDialog();
				dlg.Document = m_PrintDocument;
				dlg.ShowDialog();
			}
			catch (Exception e)
			{
				if (ErrorText != null)
					ErrorText(this, e.Message);
			}
		}

		/// <summary>
		/// Prints the lines in the editor's font, as many to a page as fit.
		/// </summary>
		private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			string[] lines = Regex.Split(m_Box.Text, "\r?\n");
			float fLineHeight = Font.GetHeight(e.Graphics);
			float fY = e.MarginBounds.Top;
			while (m_nPrintLine < lines.Length && fY + fLineHeight <= e.MarginBounds.Bottom)
			{
				e.Graphics.DrawString(lines[m_nPrintLine++], Font, Brushes.Black, e.MarginBounds.Left, fY);
				fY += fLineHeight;
			}
			e.HasMorePages = m_nPrintLine < lines.Length;
		}
		#endregion
	}
}
