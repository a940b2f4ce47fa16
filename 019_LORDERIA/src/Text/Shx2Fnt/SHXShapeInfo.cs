/*
 * Holds one SHX shape's number, name, command text and file offset, together with an integer
 * command array whose size follows Length.
 */
namespace LORDERIA.Text.Shx2Fnt
{
	public class SHXShapeInfo
	{
		public string shapeName = "";
		public string cmdString = "";
		public int[] CommandSet;		

		public int shapeNo;
        private int length;
        private int fileOffset;

        public int Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
                // Each set of Length allocates a new zeroed CommandSet, so earlier commands are
                // discarded.
                CommandSet = new int[length];
            }
        }

		public int FileOffset
		{
			get
			{
				return fileOffset;
			}
			set
			{
				fileOffset = value;
			}
		}
			
	}
}
