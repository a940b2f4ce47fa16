/*
 * Wraps the standard SaveFileDialog: Filer becomes its Filter and FileName its starting name, and
 * the dialog's FileName is copied back whatever the result, so check the returned value first.
 */
using System.Windows.Forms;

namespace DrataTix.FileDialog
{
    /// <summary>
    /// 文件保存对话框，Filer 为过滤串。
    /// </summary>
    public class SaveFileDialogEx
    {
        public string Filer { get; set; } = "";

        public string FileName { get; set; }

        public DialogResult ShowDialog()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = Filer;
                dialog.FileName = FileName;
                DialogResult result = dialog.ShowDialog();
                FileName = dialog.FileName;
                return result;
            }
        }
    }
}
