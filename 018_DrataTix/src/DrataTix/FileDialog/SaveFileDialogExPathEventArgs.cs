/*
 * Event data carrying one file path that handlers can read and also replace through Path.
 */
using System;
using System.Windows.Forms;

#region | 添加的引用 |

using Lorderia.Framework;
using Lorderia.Framework.Shapes;

#endregion

namespace DrataTix.FileDialog
{
    /// <summary>
    /// 文件保存对话框自定义事件参数。
    /// </summary>
    [Serializable]
    public class SaveFileDialogExPathEventArgs : EventArgs
    {
        /// <summary>
        /// The empty initial value is always overwritten by the constructor, so Path returns
        /// whatever was passed, null included.
        /// </summary>
        string m_path = System.String.Empty;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="path">文件路径。</param>
        public SaveFileDialogExPathEventArgs( string path )
        {
            m_path = path;
        }

        /// <summary>
        /// 文件路径。
        /// </summary>
        public string Path
        {
            get
            {
                return m_path;
            }
            set
            {
                m_path = value;
            }
        }
    }
}
