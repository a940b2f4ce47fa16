using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TORMENEX.CommandEditor
{
	/// <summary>
	/// A small OK/Cancel dialog with one input control and its label.
	/// </summary>
	public class InputDialog : Form
	{
		protected Button buttonOK = new Button();
		protected Button buttonCancel = new Button();

		protected InputDialog(string zTitle, string zLabel, Control input, int nInputHeight)
		{
			Text = zTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, nInputHeight + 76);
			Label label = new Label();
			label.Text = zLabel;
			label.SetBounds(10, 10, 280, 18);
			input.SetBounds(10, 30, 280, nInputHeight);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(124, nInputHeight + 42, 80, 24);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(210, nInputHeight + 42, 80, 24);
			Controls.AddRange(new Control[] { label, input, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}
	}

	/// <summary>
	/// Asks for the line to go to, between the first and the last line of the file.
	/// </summary>
	public class FormGotoLine : InputDialog
	{
		private NumericUpDown m_Line;

		public FormGotoLine(int nMin, int nMax) : this(new NumericUpDown(), nMin, nMax)
		{
		}

		private FormGotoLine(NumericUpDown line, int nMin, int nMax)
			: base("Go To Line", "Line number (" + nMin + " - " + nMax + "):", line, 22)
		{
			m_Line = line;
			m_Line.Minimum = nMin;
			m_Line.Maximum = nMax;
			m_Line.Value = nMin;
		}

		public int CurrentLine
		{
			get { return (int)m_Line.Value; }
		}
	}

	/// <summary>
	/// Asks for the name that the file is kept under as a template.
	/// </summary>
	public class FormAddTemplate : InputDialog
	{
		private TextBox m_Name;

		public FormAddTemplate(string zName) : this(new TextBox(), zName)
		{
		}

		private FormAddTemplate(TextBox name, string zName) : base("Save As Template", "Template name:", name, 22)
		{
			m_Name = name;
			m_Name.Text = zName;
		}

		public string FileName
		{
			get { return m_Name.Text.Trim(); }
		}
	}

	/// <summary>
	/// Lists the templates (.CMT files) by name and gives back the path of the one chosen.
	/// </summary>
	public class FormTemplateSelection : InputDialog
	{
		private ListBox m_List;
		private string[] m_Templates;

		public FormTemplateSelection(string[] templates) : this(new ListBox(), templates)
		{
		}

		private FormTemplateSelection(ListBox list, string[] templates) : base("New Command File", "Template:", list, 160)
		{
			m_List = list;
			m_Templates = templates;
			foreach (string zTemplate in templates)
				m_List.Items.Add(Path.GetFileNameWithoutExtension(zTemplate));
			if (m_List.Items.Count > 0)
				m_List.SelectedIndex = 0;
			m_List.DoubleClick += delegate { DialogResult = DialogResult.OK; };
		}

		public string SelectedTemplate
		{
			get { return m_List.SelectedIndex >= 0 ? m_Templates[m_List.SelectedIndex] : ""; }
		}
	}
}
