using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORMENEX.TextEditor
{
	/// <summary>
	/// The Find dialog: asks the editor for the next match (FindThisText) or to mark every line
	/// that holds one (MarkAllText). It is made once and only hidden when closed.
	/// </summary>
	public class FindForm : Form
	{
		protected TextBox textBoxFind = new TextBox();
		protected CheckBox checkBoxMatchCase = new CheckBox();
		protected CheckBox checkBoxWholeWord = new CheckBox();
		protected CheckBox checkBoxSearchUp = new CheckBox();
		protected Button buttonFindNext = new Button();
		protected Button buttonClose = new Button();
		protected Button buttonMarkAll = new Button();

		public event EventHandler<SearchEventArgs> FindThisText;
		public event EventHandler<SearchEventArgs> MarkAllText;

		public FindForm()
		{
			Text = "Find";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			ClientSize = new Size(400, 120);
			AddRow(0, "Find what:", textBoxFind);
			Place(checkBoxMatchCase, "Match case", 10, 62, 130);
			Place(checkBoxWholeWord, "Whole word", 10, 86, 130);
			Place(checkBoxSearchUp, "Search up", 150, 62, 110);
			Place(buttonFindNext, "Find Next", 300, 10, 90);
			Place(buttonMarkAll, "Mark All", 300, 40, 90);
			Place(buttonClose, "Close", 300, 86, 90);
			buttonFindNext.Click += delegate { if (FindThisText != null) FindThisText(this, Search()); };
			buttonMarkAll.Click += delegate { if (MarkAllText != null) MarkAllText(this, Search()); };
			buttonClose.Click += delegate { Hide(); };
			AcceptButton = buttonFindNext;
			CancelButton = buttonClose;
		}

		protected void AddRow(int nRow, string zLabel, TextBox textBox)
		{
			Label label = new Label();
			Place(label, zLabel, 10, 12 + nRow * 28, 90);
			Place(textBox, "", 100, 10 + nRow * 28, 190);
		}

		protected void Place(Control control, string zText, int nX, int nY, int nWidth)
		{
			control.Text = zText;
			control.SetBounds(nX, nY, nWidth, control is Button ? 24 : 22);
			Controls.Add(control);
		}

		protected SearchEventArgs Search()
		{
			return new SearchEventArgs(textBoxFind.Text, checkBoxMatchCase.Checked, checkBoxWholeWord.Checked, checkBoxSearchUp.Checked);
		}

		/// <summary>
		/// Starts the dialog on the given text (the editor's selection).
		/// </summary>
		public void SetFindText(string zText)
		{
			if (!string.IsNullOrEmpty(zText))
				textBoxFind.Text = zText;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}

	/// <summary>
	/// The Replace dialog: finds the next match, replaces the current one and moves on, or
	/// replaces all of them.
	/// </summary>
	public class ReplaceForm : FindForm
	{
		private TextBox textBoxReplace = new TextBox();
		private Button buttonReplace = new Button();
		private Button buttonReplaceAll = new Button();

		public event EventHandler<ReplaceEventArgs> ReplaceThisText;
		public event EventHandler<ReplaceEventArgs> ReplaceAllText;

		public ReplaceForm()
		{
			Text = "Replace";
			AddRow(1, "Replace with:", textBoxReplace);
			// The Replace dialog has no Mark All: its place holds Replace.
			buttonMarkAll.Visible = false;
			Place(buttonReplace, "Replace", 300, 40, 90);
			Place(buttonReplaceAll, "Replace All", 300, 64, 90);
			checkBoxMatchCase.Top = checkBoxSearchUp.Top = 66;
			checkBoxWholeWord.Top = 90;
			buttonClose.Top = 92;
			buttonReplace.Click += delegate { if (ReplaceThisText != null) ReplaceThisText(this, Replace()); };
			buttonReplaceAll.Click += delegate { if (ReplaceAllText != null) ReplaceAllText(this, Replace()); };
		}

		private ReplaceEventArgs Replace()
		{
			SearchEventArgs s = Search();
			return new ReplaceEventArgs(s.FindText, textBoxReplace.Text, s.MatchCase, s.MatchWholeWord, s.SearchUp);
		}
	}
}
