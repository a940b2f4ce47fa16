using System.Collections;

using LORDERIA.ObjectLibrary;

namespace LORDERIA.Conversion.Fonts.FNT
{
    /// <summary>
    /// Defines a character of a font.
    /// </summary>
    public class FNTCharacter
    {

        #region data members
        /// <summary>
        /// Holds LORDERIAEntity objects, because ScaleCharacter casts every element to that type
        /// and an element of any other type throws an InvalidCastException.
        /// </summary>
        private ArrayList etyList;
        private double width;
        private double height;
        private int charNo;

        #endregion

        #region class constructors
        public FNTCharacter()
        {
            // The list starts out empty so that ScaleCharacter can run on a new character without
            // a null check.
            etyList = new ArrayList(); 
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the list of entities for the character.
        /// </summary>
        public ArrayList EntityList
        {
            get
            {
                return etyList;
            }
            set
            {
                // A null assigned here makes ScaleCharacter throw, since its loop reads this list
                // directly.
                etyList = value;
            }
        }

        /// <summary>
        /// Gets and sets the width of the character.
        /// </summary>
        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Gets and sets the height of the character.
        /// </summary>
        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// Gets and sets the character number.
        /// </summary>
        public int CharNumber
        {
            get
            {
                return charNo;
            }
            set
            {
                charNo = value;
            }
        }
        #endregion

        #region public functions

        /// <summary>
        /// Applies an uniform scale factor to the points and height resepectively.
        /// </summary>
        /// <param name="scaleFactor">Uniform scale factor to be used.</param>
        public void ScaleCharacter(double scaleFactor)
        {
            // Every entity gets the same factor on both axes, so the glyph keeps its proportions;
            // a factor of 2 doubles both x and y.
            foreach (LORDERIAEntity testEnt in EntityList)
            {
                testEnt.SetNewScaleFac(scaleFactor, scaleFactor);
            }

            // Height and width are scaled along with the geometry so the character box stays in
            // step with its outline; a height of 10 scaled by 0.5 becomes 5.
            Height = Height * (scaleFactor);
            width = width * (scaleFactor);
        }

        #endregion
    }
}
