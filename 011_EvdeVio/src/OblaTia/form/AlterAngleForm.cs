/*
 * Declares the handler signature for angle-change mark events.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaTia.form {
  public delegate void AlterAngleMarkAction(object sender, AlterAngleMarkEventArgs e);
}
