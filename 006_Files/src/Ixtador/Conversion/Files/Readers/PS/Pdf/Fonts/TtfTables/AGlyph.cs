namespace Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables
{
    /// <remarks>
    /// A glyph.
    /// 
    /// </remarks>
    /// <summary> This class holds the start and end locations of each glyph
    /// for a particular font.</summary>
    /// <RefClassDiagram>
    /// <Path>1</Path>
    /// <Level>1</Level>
    /// <Side>L</Side>
    /// </RefClassDiagram>
    internal sealed class AGlyph
    {
        /// <summary>
        /// For getting the current index the glyph information.
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }
        }
        /// <summary>
        /// For getting the start index the glyph information.
        /// </summary>
        public int StartIndex
        {
            get
            {
                return this.startIndex;
            }
        }
        /// <summary>
        /// For getting the end index the glyph information.
        /// </summary>
        public int EndIndex
        {
            get
            {
                return this.endIndex;
            }
        }
        /// <summary>
        /// Index of the glyph.
        /// </summary>
        private int index;
        /// <summary>
        /// Start index of the location of the glyph.
        /// </summary>
        private int startIndex;
        /// <summary>
        /// End index of the location of the glyph.
        /// </summary>
        private int endIndex;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="index"> Inded of glyph in glyph table.</param>
        /// <param name="startIndex"> Start of glyph loaction.</param>
        /// <param name="endIndex"> End of glyph loaction.</param>
        public AGlyph(int index, int startIndex, int endIndex)
        {
            // startIndex and endIndex are stored without any check that start is not greater than
            // end.
            this.index = index;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
        }
    }
}
