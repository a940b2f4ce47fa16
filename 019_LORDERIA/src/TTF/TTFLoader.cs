/*
 * Loads glyph outlines for an inclusive range of character codes from one font at a given height.
 * The constructor creates a display device context and selects the font into it. It then builds
 * and loads one TTFChar per code while the font is selected, and afterwards restores the old font
 * and frees the device context and the font handle. The lookup methods scan the array for a
 * matching CharIndex.
 */
using System;
using LORDERIA.ObjectLibrary;
using LORDERIA.TTF.TTFDataStructures;

namespace LORDERIA.TTF
{
    public class TTFLoader
    {
        public TTFLoader(TTFFont fnt, int startChar, int endChar, double height)
        {
            IntPtr hdc = TTFUtil.CreateDC("DISPLAY", null, null, IntPtr.Zero);
            IntPtr hfont = fnt.CreateFont().ToHfont();
            IntPtr hOldfont = TTFUtil.SelectObject(hdc, hfont);
            // Holds one entry per code, so 32..126 gives 95 entries.
            charList = new TTFChar[(endChar - startChar + 1)];
            for (int i = startChar; i <= endChar; i++)
            {
                charList[i - startChar] = new TTFChar(hdc, i, height);
                // Load runs while the font is still selected, before the old font is put back.
                charList[i - startChar].Load();
            }
            // Puts the previous font back before the device context is deleted and before the font
            // handle it held is freed.
            TTFUtil.SelectObject(hdc, hOldfont);
            TTFUtil.DeleteDC(hdc);
            TTFUtil.DeleteObject(hfont);
        }

        public LORDERIAEntity GetOutline(int charIndex)
        {
            for (int i = 0; i < charList.Length; i++)
            {
                if (charList[i].CharIndex == charIndex)
                    return charList[i].GetOutline();
            }
            // A code outside the loaded range gives null here. The bounding box methods return an
            // empty new Boundary instead.
            return null;
        }

        public Boundary GetTightBoundingBox(int charIndex)
        {
            for (int i = 0; i < charList.Length; i++)
            {
                if (charList[i].CharIndex == charIndex)
                    return charList[i].GetTightBoundingBox();
            }
            return new Boundary();
        }
        public Boundary GetLooseBoundingBox(int charIndex)
        {
            for (int i = 0; i < charList.Length; i++)
            {
                if (charList[i].CharIndex == charIndex)
                    return charList[i].GetLooseBoundingBox();
            }
            return new Boundary();
        }
        TTFChar[] charList;
    }
}
