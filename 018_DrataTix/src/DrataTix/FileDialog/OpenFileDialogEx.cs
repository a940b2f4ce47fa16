/*
 * Shows a modal file browser built from plain WinForms controls: a path box, a list of subfolders
 * and filtered files, a filter drop-down, a panel that hosts the caller's PreviewControl, and
 * OK/Cancel buttons. ShowDialog parses Filer into FilterItem entries and wires every control to
 * one local fill routine that relists m_directory. Selecting a file sets FileName and raises
 * FileSelecting at once, so a preview can follow the list. Double-clicking a folder enters it, and
 * double-clicking a file closes the dialog with OK. m_directory persists between calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// 文件选择事件参数。
    /// </summary>
    [Serializable]
    public class OpenFileDialogExPathEventArgs : EventArgs
    {
        public OpenFileDialogExPathEventArgs(string path)
        {
            Path = path;
        }

        /// <summary>
        /// 文件路径。
        /// </summary>
        public string Path { get; set; }
    }

    /// <summary>
    /// 带预览的打开文件对话框：左边是文件夹与按 Filer 过滤的文件，右边是 PreviewControl；
    /// 每选中一个文件就发出 FileSelecting。
    /// </summary>
    public class OpenFileDialogEx : Component
    {
        private string m_directory = Environment.CurrentDirectory;

        public event EventHandler<OpenFileDialogExPathEventArgs> FileSelecting;

        /// <summary>
        /// 过滤串，格式同 OpenFileDialog.Filter
        /// </summary>
        public string Filer { get; set; } = "";

        public string FileName { get; set; }

        public Control PreviewControl { get; set; }

        public DialogResult ShowDialog()
        {
            // A FileName whose folder exists overrides the last browsed folder; for example,
            // data\a.txt opens in data.
            if (!string.IsNullOrEmpty(FileName) && Directory.Exists(Path.GetDirectoryName(FileName)))
            {
                m_directory = Path.GetDirectoryName(FileName);
            }
            using (Form form = new Form())
            {
                TextBox textBoxFolder = new TextBox { Dock = DockStyle.Top };
                ComboBox comboBoxFilter = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };
                ListBox listBoxFiles = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
                // Docked controls are laid out in reverse order of adding, so the Fill list goes
                // in first and gets what the top path box and bottom filter box leave. The form's
                // panels follow the same rule: the button strip, then the preview panel, claim
                // space before the list panel.
                Panel panelList = new Panel { Dock = DockStyle.Fill };
                panelList.Controls.Add(listBoxFiles);
                panelList.Controls.Add(textBoxFolder);
                panelList.Controls.Add(comboBoxFilter);
                Panel panelPreview = new Panel { Dock = DockStyle.Right, Width = 260 };
                Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
                Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
                FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                panelButtons.Controls.Add(buttonCancel);
                panelButtons.Controls.Add(buttonOK);
                form.Controls.Add(panelList);
                form.Controls.Add(panelPreview);
                form.Controls.Add(panelButtons);
                form.ClientSize = new Size(640, 420);
                form.Text = "Open";
                form.StartPosition = FormStartPosition.CenterParent;
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;
                if (PreviewControl != null)
                {
                    PreviewControl.Dock = DockStyle.Fill;
                    panelPreview.Controls.Add(PreviewControl);
                }

                // Filer is split into description/pattern pairs; "Images|*.bmp;*.jpg|All|*.*"
                // gives two entries, and the i + 1 bound drops a trailing unpaired part.
                string[] parts = (Filer ?? "").Split('|');
                for (int i = 0; i + 1 < parts.Length; i += 2)
                {
                    comboBoxFilter.Items.Add(new FilterItem(parts[i], parts[i + 1]));
                }
                // An empty or pairless Filer still yields one entry, so SelectedItem is never null
                // inside fill.
                if (comboBoxFilter.Items.Count == 0)
                {
                    comboBoxFilter.Items.Add(new FilterItem("*.*", "*.*"));
                }

                // Relists m_directory as a ".." entry, then subfolders with a trailing separator,
                // then matching files, each group sorted by full path. Any exception from listing,
                // such as a missing or denied folder, becomes a list entry instead of propagating.
                Action fill = delegate
                {
                    textBoxFolder.Text = m_directory;
                    listBoxFiles.Items.Clear();
                    listBoxFiles.Items.Add("..");
                    try
                    {
                        foreach (string dir in Directory.GetDirectories(m_directory).OrderBy(d => d))
                        {
                            listBoxFiles.Items.Add(Path.GetFileName(dir) + Path.DirectorySeparatorChar);
                        }
                        FilterItem filter = (FilterItem)comboBoxFilter.SelectedItem;
                        foreach (string file in Directory.GetFiles(m_directory).OrderBy(f => f))
                        {
                            if (filter.Matches(file))
                            {
                                listBoxFiles.Items.Add(Path.GetFileName(file));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        listBoxFiles.Items.Add(ex.Message);
                    }
                };
                comboBoxFilter.SelectedIndexChanged += delegate { fill(); };
                textBoxFolder.KeyDown += delegate (object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter && Directory.Exists(textBoxFolder.Text))
                    {
                        m_directory = textBoxFolder.Text;
                        fill();
                    }
                };
                listBoxFiles.SelectedIndexChanged += delegate
                {
                    // Folder entries and ".." fail File.Exists, so only real files update
                    // FileName. The value stays even if the dialog is then cancelled.
                    string path = SelectedPath(listBoxFiles);
                    if (path != null && File.Exists(path))
                    {
                        FileName = path;
                        FileSelecting?.Invoke(this, new OpenFileDialogExPathEventArgs(path));
                    }
                };
                listBoxFiles.DoubleClick += delegate
                {
                    string path = SelectedPath(listBoxFiles);
                    if (path != null && Directory.Exists(path))
                    {
                        // GetFullPath resolves "..", so double-clicking it moves m_directory to
                        // the parent folder.
                        m_directory = Path.GetFullPath(path);
                        fill();
                    }
                    else if (path != null && File.Exists(path))
                    {
                        form.DialogResult = DialogResult.OK;
                    }
                };
                // Setting the index raises SelectedIndexChanged, which performs the first fill, so
                // the handlers must be attached before this line.
                comboBoxFilter.SelectedIndex = 0;

                DialogResult result = form.ShowDialog();
                // Detaching the preview before the using block disposes the form keeps the
                // caller's PreviewControl from being disposed with it.
                panelPreview.Controls.Clear();
                // OK turns into Cancel unless FileName names an existing file; when nothing was
                // selected, a FileName passed in beforehand can still satisfy this.
                if (result == DialogResult.OK && (string.IsNullOrEmpty(FileName) || !File.Exists(FileName)))
                {
                    result = DialogResult.Cancel;
                }
                return result;
            }
        }

        private string SelectedPath(ListBox listBoxFiles)
        {
            if (listBoxFiles.SelectedItem == null)
                return null;
            // The trailing separator of folder entries is trimmed before combining. An
            // error-message entry gives a path that is neither a file nor a folder, so the
            // handlers ignore it.
            return Path.Combine(m_directory, listBoxFiles.SelectedItem.ToString().TrimEnd(Path.DirectorySeparatorChar));
        }

        private class FilterItem
        {
            private readonly string text;
            private readonly string[] patterns;

            public FilterItem(string text, string pattern)
            {
                this.text = text;
                // Each pattern loses its leading '*' and is lower-cased; "*.BMP; *.jpg" becomes
                // ".bmp" and ".jpg".
                patterns = pattern.Split(';').Select(p => p.Trim().TrimStart('*').ToLowerInvariant()).ToArray();
            }

            public bool Matches(string file)
            {
                string name = file.ToLowerInvariant();
                // A file passes when its lower-cased full path ends with any pattern. ".*" (from
                // "*.*") and "" (from "*") pass everything, and "Photo.JPG" passes ".jpg".
                return patterns.Any(p => p == ".*" || p == "" || name.EndsWith(p));
            }

            public override string ToString()
            {
                return text;
            }
        }
    }
}
