/*
 * Shows a fixed 320×200 window titled "External tools", centred on its parent, with no controls or
 * behaviour added.
 */
using System.Drawing;
using DevComponents.DotNetBar;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 外部工具窗口（参数设置页“外部工具”按钮打开）
    /// </summary>
    public class External_Tools : Office2007Form
    {
        public External_Tools()
        {
            this.Text = "External tools";
            this.ClientSize = new Size(320, 200);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        }
    }
}
