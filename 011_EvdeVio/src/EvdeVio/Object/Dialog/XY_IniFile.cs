/*
 * Reads single values from an INI file whose path is set once with XY_SetIniFile. Each lookup
 * rereads the whole file and scans it line by line.
 */
using System;
using System.IO;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// INI 配置文件读取（[节] 下的 键=值）
    /// </summary>
    public class XY_IniFile
    {
        private string m_strIniFile;

        public void XY_SetIniFile(string strIniFile)
        {
            m_strIniFile = strIniFile;
        }

        //! 读取字符串值，文件、节或键不存在时返回默认值
        public string XY_INIGetStringValue(string strSection, string strKey, string strDefault)
        {
            if (m_strIniFile == null || !File.Exists(m_strIniFile))
                return strDefault;
            string strCurrent = null;
            foreach (string strRaw in File.ReadAllLines(m_strIniFile))
            {
                string strLine = strRaw.Trim();
                if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                {
                    strCurrent = strLine.Substring(1, strLine.Length - 2).Trim();
                    continue;
                }
                int nPos = strLine.IndexOf('=');
                // Section and key compare ignoring case, and the first match wins; for example the
                // line " Speed = 100 " under [Motion] returns "100". Lines before any header
                // belong to no section, and a line starting with '=' is skipped.
                if (nPos > 0 && string.Equals(strCurrent, strSection, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(strLine.Substring(0, nPos).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                    return strLine.Substring(nPos + 1).Trim();
            }
            return strDefault;
        }
    }
}
