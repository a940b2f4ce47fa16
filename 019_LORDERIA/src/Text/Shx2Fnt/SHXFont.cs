/*
 * Holds one font's data in plain public fields: two font-kind flags, integer metrics and modes, a
 * description and an untyped shape list.
 */
using System.Collections;
namespace LORDERIA.Text.Shx2Fnt
{
    /// <summary>
    /// an object of this class contains a single font data
    /// </summary>
    public class SHXFont
    {
        public bool extbigfont=false;
        public bool normalfont=false;
        public int above;
        public int below;
        public int modes;
        public int encoding;
        public int type;
        public int width;
        public int height;
        public string description = "";
        public ArrayList shapelist = new System.Collections.ArrayList();
        /// <summary>
        /// Width and height start at 1, while the other integers start at 0.
        /// </summary>
        public SHXFont()
        {
            this.width = 1;
            this.height = 1;
        }
    }
}
