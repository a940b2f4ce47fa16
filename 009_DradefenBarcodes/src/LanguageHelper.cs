/*
 * Translates the visible text of WinForms forms and user controls using an XML language file.
 * ReadResource loads the file for a language code, falling back to a default file when the
 * language-specific one is missing. It builds a table that maps lowercased control names to
 * display text for one form or user control. getNames fetches that table for the current
 * BarcodeGenerator.language and walks the control tree, with GetSubControls recursing into
 * containers, replacing Text wherever a control's lowercased name is a key. The table is read once
 * per getNames call and shared by the whole walk.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Collections;

namespace Dradefen.Barcodes
{
    class LanguageHelper
    {
        /// <summary>
        /// 读取资源文件，并字典返回
        /// </summary>
        public static Hashtable ReadResource(UserControl form, string lang)
        {
            string formName = form.Name;

            Hashtable htControlName = new Hashtable();
            XmlReader reader = null;
            string path = System.AppDomain.CurrentDomain.BaseDirectory;
            // For lang "en" this looks for LanguageResource\BarcodeResource_en.xml under the
            // application base directory. The path is joined by plain concatenation, so it relies
            // on BaseDirectory ending with a backslash.
            FileInfo fi = new FileInfo(path + "LanguageResource\\BarcodeResource_" + lang + ".xml");
            if (!fi.Exists)
                reader = new XmlTextReader(path + "LanguageResource\\BarcodeResource.xml") { XmlResolver = null };
            else
                reader = new XmlTextReader(path + "LanguageResource\\BarcodeResource_" + lang + ".xml") { XmlResolver = null };
            XmlDocument doc = new XmlDocument();
            // With the resolver cleared on both the reader and the document, external resources
            // referenced by the file are not fetched during Load.
            doc.XmlResolver = null;
            doc.Load(reader);

            XmlNode root = doc.DocumentElement;
            // Selects the UserControl element whose Name child element equals the control's Name,
            // then each Control under its Controls element. If nothing matches, an empty table is
            // returned.
            XmlNodeList formNodelist = root.SelectNodes("UserControl[Name='" + formName + "']/Controls/Control");
            XmlNode nameNode, textNode;

            foreach (XmlNode node in formNodelist)
            {
                try
                {
                    nameNode = node.SelectSingleNode("@name");
                    textNode = node.SelectSingleNode("@text");
                    if (nameNode != null)
                    {
                        // Keys are lowercased so lookups in getNames ignore case: name="btnPrint"
                        // text="Print" is stored as "btnprint" mapped to "Print". Entries without
                        // a name attribute are skipped.
                        htControlName.Add(nameNode.InnerText.ToLower(), textNode.InnerText);
                    }
                }
                catch (FormatException e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
            // The document is already fully loaded at this point, so the reader is no longer
            // needed.
            reader.Close();

            return htControlName;
        }

        /// <summary>
        /// 读取资源文件，并字典返回
        /// </summary>
        public static Hashtable ReadResource(Form form, string lang)
        {
            string formName = form.Name;

            Hashtable htControlName = new Hashtable();
            XmlReader reader = null;
            string path = System.AppDomain.CurrentDomain.BaseDirectory;
            FileInfo fi = new FileInfo(path + "LanguageResource\\BarcodeResource_" + lang + ".xml");
            if (!fi.Exists)
                reader = new XmlTextReader(path + "LanguageResource\\BarcodeResource.xml") { XmlResolver = null };
            else
                reader = new XmlTextReader(path + "LanguageResource\\BarcodeResource_" + lang + ".xml") { XmlResolver = null };
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(reader);

            XmlNode root = doc.DocumentElement;
            // This overload differs only in looking under Form elements. A form and a user control
            // with the same Name therefore get separate entries.
            XmlNodeList formNodelist = root.SelectNodes("Form[Name='" + formName + "']/Controls/Control");
            XmlNode nameNode, textNode;

            foreach (XmlNode node in formNodelist)
            {
                try
                {
                    nameNode = node.SelectSingleNode("@name");
                    textNode = node.SelectSingleNode("@text");
                    if (nameNode != null)
                    {
                        htControlName.Add(nameNode.InnerText.ToLower(), textNode.InnerText);
                    }
                }
                catch (FormatException e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
            reader.Close();

            return htControlName;
        }

        /// <summary>
        /// 读取文本方法
        /// </summary>
        public static void getNames(UserControl form)
        {
            // The language is read from BarcodeGenerator.language at call time, so it must be set
            // before any control is translated.
            Hashtable table = ReadResource(form, BarcodeGenerator.language);

            ////获取窗口内所有的子控件
            Control.ControlCollection controls = form.Controls;

            try
            {
                //遍历所有的控件
                foreach (Control control in controls)
                {
                    //如果为Panle
                    if (control.GetType() == typeof(Panel))
                    {
                        // Children are translated before the container's own Text. The check
                        // compares exact types, so a class derived from Panel, GroupBox or
                        // TabControl is not descended into, though its own Text is still replaced
                        // if its name is a key.
                        GetSubControls(control.Controls, table);
                    }
                    //如果为GroupBox
                    if (control.GetType() == typeof(GroupBox))
                    {
                        GetSubControls(control.Controls, table);
                    }
                    //如果为TabControl
                    if (control.GetType() == typeof(TabControl))
                    {
                        GetSubControls(control.Controls, table);
                    }

                    //判断哈希表中是否存在该控件的key
                    //如果存在，则修改Text
                    if (table.Contains(control.Name.ToLower()))
                    {
                        control.Text = (string)table[control.Name.ToLower()];
                    }
                    // Because this check sits inside the loop, the title is reassigned once per
                    // child control. A user control with no children keeps its title.
                    if (table.Contains(form.Name.ToLower()))
                    {
                        form.Text = (string)table[form.Name.ToLower()];
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception ends the walk and leaves the remaining controls untranslated. The
                // exception is only written to the console.
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// 读取文本
        /// </summary>
        /// <param name="form"></param>
        public static void getNames(Form form)
        {
            // Performs the same walk as the UserControl overload, but the table comes from the
            // file's Form section.
            Hashtable table = ReadResource(form, BarcodeGenerator.language);

            ////获取窗口内所有的子控件
            Control.ControlCollection controls = form.Controls;

            try
            {
                //遍历所有的控件
                foreach (Control control in controls)
                {
                    //如果为Panle
                    if (control.GetType() == typeof(Panel))
                    {
                        GetSubControls(control.Controls, table);
                    }
                    //如果为GroupBox
                    if (control.GetType() == typeof(GroupBox))
                    {
                        GetSubControls(control.Controls, table);
                    }
                    //如果为TabControl
                    if (control.GetType() == typeof(TabControl))
                    {
                        GetSubControls(control.Controls, table);
                    }

                    //判断哈希表中是否存在该控件的key
                    //如果存在，则修改Text
                    if (table.Contains(control.Name.ToLower()))
                    {
                        control.Text = (string)table[control.Name.ToLower()];
                    }
                    // The form title is set only from within the loop, so a form with no child
                    // controls keeps its original title.
                    if (table.Contains(form.Name.ToLower()))
                    {
                        form.Text = (string)table[form.Name.ToLower()];
                    }
                }
            }
            catch (System.Exception e)
            {
                // An exception stops translation partway, so controls visited earlier show the new
                // language and later ones keep their old text.
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// 获取子控件
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="table"></param>
        static void GetSubControls(Control.ControlCollection controls, Hashtable table)
        {
            //遍历所有的控件
            foreach (Control contrl in controls)
            {
                //如果为Panle
                if (contrl.GetType() == typeof(Panel))
                    GetSubControls(contrl.Controls, table);

                //如果为GroupBox
                if (contrl.GetType() == typeof(GroupBox))
                    GetSubControls(contrl.Controls, table);

                //如果为TabControl
                if (contrl.GetType() == typeof(TabControl))
                    GetSubControls(contrl.Controls, table);

                //如果为TabPage
                if (contrl.GetType() == typeof(TabPage))
                    GetSubControls(contrl.Controls, table);

                //判断哈希表中是否存在该控件的key
                //如果存在，则修改Text
                if (table.Contains(contrl.Name.ToLower()))
                    contrl.Text = (string)table[contrl.Name.ToLower()];
            }
        }
    }
}
