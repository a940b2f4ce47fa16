/*
 * Holds the editor's default text font and colours. Colours live on each instance, starting from
 * the system window-text and window colours; the font is read from and written to
 * Defaults.AppearanceCMDEditor instead.
 */
using System.Drawing;

namespace TORMENEX.CommandEditor
{
    public class EditorOptions
    {
        #region Fields
        Font m_Font;
        Color m_ForeColor;
        Color m_BkgColor;
        #endregion Fields
        #region Properties
        /// <summary>
        /// 获取或设置一个字体，用于编辑器默认文本渲染。 
        /// </summary>
        public Font CFont
        {
            // Because the font lives in Defaults.AppearanceCMDEditor, setting it through one
            // EditorOptions changes what every other instance returns.
            get { return Defaults.AppearanceCMDEditor.Font; }
            set { Defaults.AppearanceCMDEditor.Font = value; }
        }

        /// <summary>
        /// 获取或设置一个颜色，用于编辑器默认文本渲染。
        /// </summary>
        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }

        /// <summary>
        /// 获取或设置一个颜色，用于编辑器默认背景渲染。 
        /// </summary>
        public Color BkgColor
        {
            get { return m_BkgColor; }
            set { m_BkgColor = value; }
        }
        #endregion Properties
        #region Constructors
        public EditorOptions()
        {
            m_Font = Defaults.AppearanceCMDEditor.Font;
            // KnownColor system colours follow the current Windows colour settings rather than
            // fixed RGB values.
            m_ForeColor = Color.FromKnownColor(KnownColor.WindowText);
            m_BkgColor = Color.FromKnownColor(KnownColor.Window);
        }
        #endregion Constructors
    }
}
