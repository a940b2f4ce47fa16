/*
 * Holds SHX font data: SHXFont carries header values and an untyped shapelist, and each
 * SHXShapeInfo records one shape's number, name, file offset, length and command array.
 */
namespace LORDERIA.Text.Shx2Fnt
{
    public class SHXShapeInfo
    {
        public string cmdString = "";
        public int[] CommandSet;
        private int fileOffset;
        private int length;
        public string shapeName = "";

        public SHXShapeInfo()
        {
        }

        public int FileOffset
        {
            get { return this.fileOffset; }
            set { this.fileOffset = value; }
        }

        public int Length
        {
            get { return this.length; }
            set
            {
                this.length = value;
                // Each set replaces CommandSet with a new zero-filled array of that size,
                // discarding any commands already stored, so set Length before filling CommandSet.
                this.CommandSet = new int[this.length];
            }
        }

        public int shapeNo;
    }

    public class SHXFont
    {
        public int above;
        public int below;
        public string description = "";
        public int encoding;
        public bool extbigfont;
        public int height = 1;
        public int modes;
        public bool normalfont;
        public System.Collections.ArrayList shapelist = new System.Collections.ArrayList();
        public int type;
        public int width = 1;

        public SHXFont()
        {
        }
    }
}
