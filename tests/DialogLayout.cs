using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shows a dialog and checks that each of its controls has a place of its own: inside its
    /// container and clear of the controls beside it, on every tab of its tab controls.
    /// </summary>
    static class DialogLayout
    {
        public static void AssertEachControlShown(Form form)
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(0, 0);
            form.Show();
            Application.DoEvents();
            List<string> faults = new List<string>();
            Check(form, form.Name, faults);
            form.Close();
            Assert.Empty(faults);
        }

        static void Check(Control parent, string path, List<string> faults)
        {
            DevComponents.DotNetBar.TabControl tabs = parent as DevComponents.DotNetBar.TabControl;
            if (tabs != null)
            {
                foreach (DevComponents.DotNetBar.TabItem tab in tabs.Tabs.Where(t => t.Visible).ToList())
                {
                    tabs.SelectedTab = tab;
                    Application.DoEvents();
                    Check(tab.AttachedControl, path + "/" + tab.AttachedControl.Name, faults);
                }
                return;
            }
            // The error provider's icons and the tab strip are placed by their owners.
            List<Control> shown = parent.Controls.Cast<Control>()
                .Where(c => c.Visible && !(c is ToolStrip) && c.GetType().Name != "ErrorWindow").ToList();
            for (int i = 0; i < shown.Count; i++)
            {
                if (!parent.ClientRectangle.Contains(shown[i].Bounds))
                    faults.Add(path + "/" + shown[i].Name + " lies outside " + parent.ClientSize);
                for (int j = i + 1; j < shown.Count; j++)
                {
                    Rectangle both = Rectangle.Intersect(shown[i].Bounds, shown[j].Bounds);
                    if (both.Width > 1 && both.Height > 1)
                        faults.Add(path + "/" + shown[i].Name + " lies on " + shown[j].Name);
                }
                if (shown[i] is Panel || shown[i] is GroupBox || shown[i] is DevComponents.DotNetBar.TabControl)
                    Check(shown[i], path + "/" + shown[i].Name, faults);
            }
        }
    }
}
