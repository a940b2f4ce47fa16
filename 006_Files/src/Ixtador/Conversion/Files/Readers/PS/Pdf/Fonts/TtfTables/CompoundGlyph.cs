using System.Collections.Generic;
namespace Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables
{
    /// <remarks>
    /// Compound glyph.
    /// 
    /// </remarks>
    /// <summary> This class holds information about the child glyphs 
    /// if the current glyph is a composite glyph.
    /// </summary>
    /// <RefClassDiagram>
    /// <Path>1</Path>
    /// <Level>1</Level>
    /// <Side>R</Side>
    /// </RefClassDiagram>
    internal sealed class CompoundGlyph
    {
        /// <summary>
        /// Compound glyph.
        /// </summary>
        private List<Glyph> compoundGlyph;

        /// <summary>
        /// Character width.
        /// </summary>
        private int charWidth;

        /// <summary>
        /// Character advance width.
        /// </summary>
        private int charAdvWidth;

        /// <summary>
        /// Left side bearing of glyph.
        /// </summary>
        private int leftSideBearing;

        /// <summary>
        /// Character.
        /// </summary>
        private System.Char character;

        /// <summary>
        /// MinX of the glyph.
        /// </summary>
        private int minX;

        /// <summary>
        /// MaxX of the glyph.
        /// </summary>
        private int maxX;

        /// <summary>
        /// maxY of the glyph.
        /// </summary>
        private int maxY;

        /// <summary>
        /// minY of the glyph.
        /// </summary>
        private int minY;

        /// <summary>
        /// Gets and Sets CharWidth of the glyph.
        /// </summary>
        public int CharWidth
        {
            get
            {
                return charWidth;
            }
            set
            {
                charWidth = value;
            }
        }

        /// <summary>
        /// Sets CharAdvWidth of the glyph.
        /// </summary>
        public int CharAdvWidth
        {
            // CharAdvWidth must be set before GetBoundingBox is called, because the right-hand
            // extent depends on it and an unset value is 0.
            set
            {
                charAdvWidth = value;
            }
        }

        /// <summary>
        /// Gets and Sets LeftSideBearing of the glyph.
        /// </summary>
        public int LeftSideBearing
        {
            get
            {
                return leftSideBearing;
            }
            set
            {
                leftSideBearing = value;
            }
        }

        /// <summary>
        /// Sets Character of the glyph.
        /// </summary>
        public char Character
        {
            set
            {
                character = value;
            }
        }
        /// <summary>
        /// Gets and Sets MinX of the glyph.
        /// </summary>
        public int MinX
        {
            get
            {
                return minX;
            }
            set
            {
                minX = value;
            }
        }

        /// <summary>
        /// Gets and Sets MaxX of the glyph.
        /// </summary>
        public int MaxX
        {
            get
            {
                return maxX;
            }
            set
            {
                maxX = value;
            }
        }

        /// <summary>
        /// Gets and Sets MaxY of the glyph.
        /// </summary>
        public int MaxY
        {
            get
            {
                return maxY;
            }
            set
            {
                maxY = value;
            }
        }

        /// <summary>
        /// Gets and Sets MinY of the glyph.
        /// </summary>
        public int MinY
        {
            get
            {
                return minY;
            }
            set
            {
                minY = value;
            }
        }

        /// <summary>
        /// For getting the specified glyph at the specified location
        /// </summary>
        public Glyph this[int i]
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            get
            {
                return this.compoundGlyph[i];
            }
        }

        /// <summary>
        /// For getting the count of compound glyphs.
        /// </summary>
        public int Count
        {
            get
            {
                return this.compoundGlyph.Count;
            }
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public CompoundGlyph()
        {
            // The list starts empty, and components are appended in the order they are added.
            this.compoundGlyph = new List<Glyph>();
        }

        /// <summary>
        /// Adds a glyph.
        /// </summary>
        /// <param name="compoundGlyph"> Compound glyph added.</param>
        public void Add(Glyph compoundGlyph)
        {
            this.compoundGlyph.Add(compoundGlyph);
        }

        /// <summary>
        /// Adds the ompound glyph.
        /// </summary>
        /// <param name="glyph"> Glyph.</param>
        public void Add(CompoundGlyph glyph)
        {
            // The children of a nested compound are copied flat into this list, so the result is
            // never a tree.
            for (int i = 0; i < glyph.Count; i++)
            {
                this.compoundGlyph.Add(glyph[i]);
            }

        }

        /// <summary>
        /// For getting the list of compound glyphs.
        /// </summary>
        /// <returns> List of compound glyphs.</returns>
        public IList<Glyph> GetList()
        {
            // The live list is returned, so changes made through it change this compound glyph.
            return this.compoundGlyph;
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <returns> Bouding box.</returns>
        public float[] GetBoundingBox()
        {
            // The starting values are sentinels. With no components they are never replaced, and
            // the later subtraction overflows silently in unchecked arithmetic.
            int minX = System.Int32.MaxValue;
            int minY = System.Int32.MaxValue;
            int maxX = System.Int32.MinValue;
            int maxY = System.Int32.MinValue;
            for (int i = 0; i < this.compoundGlyph.Count; i++)
            {
                // Each component box is read as minX, minY, maxX, maxY.
                int[] bbox = compoundGlyph[i].GetBoundingBox();
                if (minX > bbox[0])
                {
                    minX = bbox[0];
                }
                if (minY > bbox[1])
                {
                    minY = bbox[1];
                }
                if (maxX < bbox[2])
                {
                    maxX = bbox[2];
                }
                if (maxY < bbox[3])
                {
                    maxY = bbox[3];
                }
            }
            // Although named lsb, this value is the ink width. With minX 10, maxX 510 and an
            // advance of 600, lsb is 500 and rsb is 100.
            int lsb = maxX - minX;
            int rsb = this.charAdvWidth - lsb;
            // The box is widened to the left by the left side bearing and to the right by the
            // space left over in the advance width. For example, minX 10 with LeftSideBearing 10
            // gives 0, and maxX 510 with rsb 100 gives 610.
            minX -= LeftSideBearing;
            maxX += rsb;
            // The result holds the four corners counter-clockwise from bottom-left, as x,y pairs:
            // (minX,minY), (maxX,minY), (maxX,maxY), (minX,maxY).
            return new float[]{
				minX,
				minY,
				maxX,
				minY,
				maxX,
				maxY,
				minX,
				maxY
			};
        }
    }
}
