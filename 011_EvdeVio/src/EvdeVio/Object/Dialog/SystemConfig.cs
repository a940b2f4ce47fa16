/*
 * Keeps string settings as child elements under one root element in an XML file in the program
 * directory. Every read and write reloads the whole file, and every write saves it at once. The
 * file name is shared static state, so SetXML_Name redirects all later calls.
 */
using System;
using System.IO;
using System.Xml;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 配置文件读写：程序目录下的XML文件，每个键一个元素，元素文本为值
    /// </summary>
    public static class SystemConfig
    {
        private static string m_strXmlName = "SystemConfig.xml";

        //! 设置当前读写的XML文件名（程序目录下）
        public static void SetXML_Name(string strXmlName)
        {
            m_strXmlName = strXmlName;
        }

        private static string XmlPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory + m_strXmlName; }
        }

        //! 读取键值，文件或键不存在时返回默认值
        public static string GetConfigData(string strKey, string strDefault)
        {
            if (!File.Exists(XmlPath))
                return strDefault;
            XmlDocument doc = new XmlDocument();
            doc.Load(XmlPath);
            // The key is used as an XPath relative to the root, so "Speed" finds the direct child
            // Speed; it must also be a valid element name because WriteConfigData creates it.
            XmlNode node = doc.DocumentElement.SelectSingleNode(strKey);
            return node == null ? strDefault : node.InnerText;
        }

        //! 写入键值，文件不存在时新建
        public static void WriteConfigData(string strKey, string strValue)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(XmlPath))
                doc.Load(XmlPath);
            else
                doc.AppendChild(doc.CreateElement("Config"));
            XmlNode node = doc.DocumentElement.SelectSingleNode(strKey);
            if (node == null)
                node = doc.DocumentElement.AppendChild(doc.CreateElement(strKey));
            // A null value is stored as empty text, so a later read returns an empty string rather
            // than the default.
            node.InnerText = strValue ?? string.Empty;
            doc.Save(XmlPath);
        }
    }
}
