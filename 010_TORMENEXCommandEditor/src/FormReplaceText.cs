using System.Drawing;
using System.Windows.Forms;

namespace TORMENEX.CommandEditor
{
	/// <summary>
	/// The older find and replace window of the command editor (ShowReplaceDialog): hands the
	/// texts to its editor control's ReplaceText and ReplaceAllText.
	/// </summary>
	public class FormReplaceText : Form
	{
		private TextBox textBoxFind = new TextBox();
		private TextBox textBoxReplace = new TextBox();
		private CommandEditorUI m_FormParent;

		public FormReplaceText()
		{
			Text = "Replace";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ClientSize = new Size(300, 100);
			textBoxFind.SetBounds(10, 10, 190, 22);
			textBoxReplace.SetBounds(10, 40, 190, 22);
			Button buttonReplace = new Button();
			buttonReplace.Text = "Replace";
			buttonReplace.SetBounds(210, 10, 80, 24);
			buttonReplace.Click += delegate { m_FormParent.ReplaceText(textBoxFind.Text, textBoxReplace.Text); };
			Button buttonReplaceAll = new Button();
			buttonReplaceAll.Text = "Replace All";
			buttonReplaceAll.SetBounds(210, 40, 80, 24);
			buttonReplaceAll.Click += delegate { m_FormParent.ReplaceAllText(textBoxFind.Text, textBoxReplace.Text); };
			Controls.AddRange(new Control[] { textBoxFind, textBoxReplace, buttonReplace, buttonReplaceAll });
		}

		public CommandEditorUI FormParent
		{
			get { return m_FormParent; }
			set { m_FormParent = value; }
		}

		public void SetFindAndReplaceText(string zFindText)
		{
			textBoxFind.Text = zFindText;
		}
	}

	/// <summary>
	/// The older find window, which the control keeps a place for (FormFindText); finding goes
	/// through FindForm.
	/// </summary>
	public class FormFindText : Form
	{
	}

	/// <summary>
	/// The options of the older find window, which the control keeps (FindProperties).
	/// </summary>
	public class RichTextFindPorperty
	{
	}
}
