/*
 * Builds a list of CSS classes, each a name with property/value pairs, from one of two sources: a
 * stylesheet file named by an @import url line, or inline rule text. Both paths feed the single
 * cssClasses list, which FindClass searches and GetClasses hands out directly. File parsing is
 * line-based and appends classes, while inline parsing replaces any class of the same name in
 * place. Problems are reported as warnings on the supplied event arguments rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using Ixtador.Conversion.Files.Readers.Svg;
using Ixtador.Conversion.Files.Writers.Svg;
using Ixtador.Conversion.Files.EventArguments;

internal sealed class CssStylesheetParser
{

    /// <summary>
    /// Classes are kept in the order they were added, and an inline redefinition keeps the position
    /// of the class it replaces.
    /// </summary>
    private IList<CssClass> cssClasses;

    public CssStylesheetParser()
    {
        this.cssClasses = new List<CssClass>();
    }

    /// <summary>
    /// Returns the live list rather than a copy, so later additions are visible to the caller.
    /// </summary>
    public IList<CssClass> GetClasses()
    {
        return this.cssClasses;
    }

    public bool LoadStylesheetFile(string lineData, ErrorInformationEventArgs e, int elementLineNumber)
    {
        List<string> list = new List<string>();
        bool flag = false;
        bool isImported = false;
        string cssFileName = string.Empty;
        StreamReader reader = null;
        string data = string.Empty;
        CssClass cssClass = default(CssClass);
        // Spaces, commas, equals signs and double quotes all separate tokens, so '@import
        // url="./s.css"' yields '@import', 'url' and './s.css'.
        list.AddRange(lineData.Split( new char[] { ' ', ',', '=', '\"' }, StringSplitOptions.RemoveEmptyEntries )); 
        // The loop stops one short of the end so that list[index + 1] always exists; a trailing
        // '@import' or 'url' token is therefore ignored.
        for (int index = 0; index < list.Count - 1; ++index)
        {
            switch (list[index])
            {
                case "@import":
                    if (list[index + 1] == "url")
                    {
                        flag = true;
                        continue;
                    }
                    // An '@import' that is not followed by 'url' only produces a warning and does
                    // not set flag.
                    e.ErrorInformation.Add(string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetFormattedWarning(), elementLineNumber));
                    continue;
                case "url":
                    cssFileName = list[index + 1];
                    // RemoveEmptyEntries guarantees the token is non-empty, so index 0 exists. A
                    // leading dot makes the path relative to the directory of the executing
                    // assembly, not to the current directory.
                    if (cssFileName[0] == '.')
                        cssFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), cssFileName);
                    break;
            }
        }
        if (flag)
        {
            if (File.Exists(cssFileName))
            {
                try
                {
                    reader = new StreamReader(cssFileName);
                    // Lines arrive already trimmed. Reading stops at end of file or at the line
                    // matching the first embedded terminator string.
                    for (data = CssStylesheetParser.ReadLine(reader); data != EmbeddedStrings.DecodeString(-668379742) && data != null; data = CssStylesheetParser.ReadLine(reader))
                    {
                        if (data == "{")
                            continue;
                        // This embedded string ends a rule: the class collected so far is stored
                        // only if it has a name, and then a fresh one is started.
                        if (data == EmbeddedStrings.DecodeString(-668379860))
                        {
                            if (!string.IsNullOrEmpty(cssClass.Name))
                            {
                                this.cssClasses.Add(cssClass);
                                cssClass = default(CssClass);
                            }
                            continue;
                        }
                        // Comment markers count only when they stand alone on a line, and every
                        // line between them is skipped through isImported.
                        if (data == "/*")
                        {
                            isImported = true;
                            continue;
                        }
                        if (data == "*/")
                        {
                            isImported = false;
                            continue;
                        }
                        if (!isImported && !string.IsNullOrEmpty(data))
                        {
                            // A line without a colon is taken as a selector: a leading dot and
                            // everything from '{' onward are dropped, so '.box {' becomes class
                            // 'box'.
                            if (data.IndexOf(':') == -1)
                            {
                                data = data.Trim();
                                if (data[0] == '.')
                                    data = data.Substring(1);
                                if (data.IndexOf("{", StringComparison.Ordinal) != -1)
                                    data = data.Substring(0, data.IndexOf("{", StringComparison.Ordinal));
                                cssClass = new CssClass(data.Trim());
                            }
                            else
                            {
                                // Declarations are peeled off one at a time at each ';'. For
                                // example, 'fill: red; stroke: blue' gives property fill with
                                // value red, then property stroke with value blue.
                                string otherValues = string.Empty;
                                int length = data.IndexOf(';');
                                if (length != -1)
                                {
                                    otherValues = data.Substring(length + 1, data.Length - length - 1);
                                    data = data.Substring(0, length);
                                }
                                while (!string.IsNullOrEmpty(data))
                                {
                                    list = new List<string>();
                                    // The first token is the property name and every later token
                                    // is a separate value, so 'margin: 1 2' gives two values.
                                    list.AddRange(data.Split(new char[] { ':', ' ', ';', ',' }, StringSplitOptions.RemoveEmptyEntries));
                                    SvgAttribute propertyName = new SvgAttribute();
                                    for (int index = 0; index < list.Count; ++index)
                                    {
                                        if (index == 0)
                                            propertyName.Name = list[index].Trim();
                                        else
                                            propertyName.Values.Add(new ValueInfo(list[index].Trim()));
                                    }
                                    cssClass.Properties.Add(propertyName);
                                    length = otherValues.IndexOf(';');
                                    if (length != -1)
                                    {
                                        data = otherValues.Substring(0, length);
                                        otherValues = otherValues.Substring(length + 1, otherValues.Length - length - 1);
                                    }
                                    else
                                        data = string.Empty;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }
            }
            else
            {
                // When the file is missing, a warning with the line number and the resolved path
                // is recorded, and the method still returns true.
                e.ErrorInformation.Add(string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetFileNotFoundWarning(), elementLineNumber, cssFileName));
            }
        }
        return flag;
    }

    /// <summary>
    /// Parses inline text that may hold several rules, such as '.a{fill:red;stroke:blue}.b{x:1}'.
    /// Whitespace-only text returns false; anything else returns true.
    /// </summary>
    public bool ParseCssText(string lineData)
    {
        string selector = string.Empty;
        string otherValues;
        int position = 0;
        int index;
        CssClass cssClass = default(CssClass);
        if (string.IsNullOrEmpty(lineData.Trim()))
            return false;
        // selector first holds the text before '{' and is later reused to hold the declaration
        // text up to the matching '}'.
        position = lineData.IndexOf('{');
        if (position != -1)
        {
            selector = lineData.Substring(0, position);
            lineData = lineData.Substring(position + 1, lineData.Length - position - 1);
        }
        while (!string.IsNullOrEmpty(selector))
        {
            selector = selector.Trim();
            if (!string.IsNullOrEmpty(selector))
            {
                if (selector[0] == '.')
                    selector = selector.Substring(1);
                cssClass = new CssClass(selector);
                // A class with exactly the same name is removed and the new one is inserted at its
                // index, so a redefinition drops all earlier properties. With no match, index
                // equals Count and the class is appended.
                for (index = 0; index < this.cssClasses.Count; ++index)
                {
                    if (this.cssClasses[index].Name == cssClass.Name)
                    {
                        this.cssClasses.RemoveAt(index);
                        break;
                    }
                }
                this.cssClasses.Insert(index, cssClass);
            }
            // In the example, once class a is stored, selector becomes 'fill:red;stroke:blue' and
            // lineData becomes '.b{x:1}'.
            position = lineData.IndexOf('}');
            if (position != -1)
            {
                selector = lineData.Substring(0, position);
                lineData = lineData.Substring(position + 1, lineData.Length - position - 1);
            }
            otherValues = string.Empty;
            // The first declaration is split from the rest at ';', giving selector 'fill:red' and
            // otherValues 'stroke:blue'.
            position = selector.IndexOf(';');
            if (position != -1)
            {
                otherValues = selector.Substring(position + 1, selector.Length - position - 1);
                selector = selector.Substring(0, position);
            }
            while (!string.IsNullOrEmpty(selector))
            {
                selector = selector.Trim();
                List<string> list = new List<string>();
                list.AddRange(selector.Split(new char[] { ':', ' ', ';', ',' }, StringSplitOptions.RemoveEmptyEntries));
                SvgAttribute propertyName = new SvgAttribute();
                int valueIndex;
                for (valueIndex = 0; valueIndex < list.Count; ++valueIndex)
                {
                    if (valueIndex == 0)
                        propertyName.Name = list[valueIndex].Trim();
                    else
                        propertyName.Values.Add(new ValueInfo(list[valueIndex].Trim()));
                }
                cssClass.Properties.Add(propertyName);
                position = otherValues.IndexOf(';');
                if (position != -1)
                {
                    selector = otherValues.Substring(0, position);
                    otherValues = otherValues.Substring(position + 1, otherValues.Length - position - 1);
                }
                else
                    selector = string.Empty;
            }
            // The next '{' starts another rule, here '.b'. When no '{' remains, selector stays
            // empty and the outer loop ends.
            position = lineData.IndexOf('{');
            if (position != -1)
            {
                selector = lineData.Substring(0, position);
                lineData = lineData.Substring(position + 1, lineData.Length - position - 1);
            }
        }
        return true;
    }

    public bool IsEmpty()
    {
        return this.cssClasses.Count == 0;
    }

    /// <summary>
    /// The match is case-insensitive and ignores spaces around the stored name, but not around
    /// attributeValue. Returns default(CssClass) when nothing matches.
    /// </summary>
    public CssClass FindClass(string attributeValue)
    {
        CssClass cssClass = default(CssClass);
        for (int index = 0; index < this.cssClasses.Count; ++index)
        {
            string name = this.cssClasses[index].Name.Trim();
            if (name.ToUpperInvariant() == attributeValue.ToUpperInvariant())
            {
                cssClass = this.cssClasses[index];
                break;
            }
        }
        return cssClass;
    }

    /// <summary>
    /// Returns the next line trimmed, null at end of stream, or an empty string if the read throws
    /// IOException, which the caller then skips as a blank line.
    /// </summary>
    private static string ReadLine(StreamReader reader)
    {
        string str = string.Empty;
        try
        {
            str = reader.ReadLine();
            if (str != null)
                str = str.Trim();
        }
        catch (IOException)
        {
        }
        return str;
    }
}
