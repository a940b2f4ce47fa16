// Stand-in for AxSHDocVw.AxWebBrowser, the Windows Forms wrapper of Internet Explorer's ActiveX
// web browser control (a host program's component; Mono has no ActiveX). A plain control that
// takes the calls the command editor's help pane makes and shows no page.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		/// <summary>
		/// The Designer's saved state of the ActiveX control; kept as given.
		/// </summary>
		public AxHost.State OcxState { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>
		/// The help page is not shown: there is no browser engine behind this control.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
		}
	}
}
