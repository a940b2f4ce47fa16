using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LORDERIA.ObjectLibrary;
using LORDERIA.Text.Shx2Fnt;
using LORDERIA.TTF;
using LORDERIA.TTF.TTFDataStructures;

namespace LORDERIA
{
    /// <summary>
    /// One run of text with one font, as the writers and converters split a text or MText entity:
    /// the font (a face name, a .ttf file in the Windows Fonts folder, or an SHX font beside the
    /// program), the text, its height and width factor, and the outline entities and bounds that
    /// the writer fills in.
    /// </summary>
    public class TextInfo
    {
        public double height;
        public double width;
        public FontStyle style;
        public string fontName;
        public string text;
        public bool newLine;
        public double originY;
        public double startOffset;
        public LORDERIAPointEx insertionPoint;
        public ArrayList entityList;
        public Boundary looseBound;
        public Boundary tightBound;

        public TextInfo(string fontFaceName, FontStyle fontStyle, string textString, double textHeight, double textWidth, bool freshLine)
        {
            this.height = textHeight;
            this.width = textWidth;
            this.style = fontStyle;
            this.fontName = fontFaceName;
            this.text = textString;
            this.newLine = freshLine;
            this.entityList = null;
            this.insertionPoint = null;
            this.originY = 0;
        }

        public bool IsSHXFont
        {
            get { return (fontName.ToLower() == "txt" || fontName.ToLower().IndexOf(".shx") > 0); }
        }

        public bool IsTTFFont
        {
            get { return (fontName.ToLower().IndexOf(".ttf") > 0); }
        }

        public string GetFontFaceName()
        {
            if (IsTTFFont)
                return TTFUtil.GetFontFaceNameFromTtfFile(Environment.GetEnvironmentVariable("windir") + "\\Fonts\\" + fontName);
            return fontName;
        }

        public FontStyle GetFontStyle()
        {
            if (IsTTFFont)
                return TTFUtil.CreateFontStyleFromTtfFile(Environment.GetEnvironmentVariable("windir") + "\\Fonts\\" + fontName);
            return style;
        }

        /// <summary>
        /// The SHX font read from the Fonts folder beside the program, by its name or its name with
        /// ".shx" added; null when neither file is there.
        /// </summary>
        public Shx2FNTConverter GetSHXConverter()
        {
            string fontPath = Application.StartupPath + "\\Fonts\\" + fontName;
            if (!File.Exists(fontPath))
            {
                fontPath += ".shx";
                if (!File.Exists(fontPath))
                    return null;
            }
            Shx2FNTConverter conv = new Shx2FNTConverter();
            conv.ReadSHXFile(fontPath);
            return conv;
        }
    }
}
