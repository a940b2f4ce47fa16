using System;
using System.Windows.Forms;
using TORMENEX;
using TORMENEX.CommandEditor;
using TORMENEX.SysAdmin;

namespace CommandEditorExample
{
	/// <summary>
	/// A host of the command editor: an MDI form with the editor control at its left, whose
	/// editor windows open in the form, and which takes the Compile, Load, Start and Simulate
	/// requests the editor raises.
	/// </summary>
	public class HostForm : Form
	{
		private CommandEditorUI m_Editor = new CommandEditorUI();

		/// <summary>
		/// Each request the editor raised, with the file it names; compiling answers 1, success.
		/// </summary>
		public event Action<InvokeMsgArg> Request;

		public HostForm()
		{
			Text = "Command Editor";
			IsMdiContainer = true;
			Width = 900;
			Height = 600;
			m_Editor.Dock = DockStyle.Left;
			Controls.Add(m_Editor);
			MainMenuStrip = m_Editor.Menu;
			Controls.Add(m_Editor.Menu);
			// The host's own Start, Simulate and Load buttons, which the editor enables and disables.
			m_Editor.SetCSIButttons(new UserControl(), new UserControl(), new UserControl());
			m_Editor.Initialize(new CSysAdmin());
			m_Editor.InvokeCommandEditor += delegate(InvokeMsgArg e)
			{
				if (Request != null)
					Request(e);
				return e.Message == EInvokeMsg.IM_COMPILE ? 1u : 0u;
			};
			MdiChildActivate += delegate { m_Editor.MdiChildActivate(ActiveMdiChild); };
		}

		public CommandEditorUI Editor
		{
			get { return m_Editor; }
		}
	}
}
