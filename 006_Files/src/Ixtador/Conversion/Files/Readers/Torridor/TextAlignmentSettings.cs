using System.Globalization;

namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// Text alignment settings
    /// </summary>
    public struct TextAlignmentSettings
    {
        #region Attributes

        TextAlignDirection textAlignDirection;
        float alignmentValue;

        #endregion

        #region Properties

        /// <summary>
        /// Alignment direction of text
        /// This property is available only in BOM data
        /// </summary>
        public TextAlignDirection TxtAlignDirection 
        {
            get { return textAlignDirection; }
            set { textAlignDirection = value; }
        }

        /// <summary>
        /// Alignment value for text
        /// This property is available only in BOM data
        /// </summary>
        public float AlignmentValue
        {
            get { return alignmentValue; }
            set { alignmentValue = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initialize to default values
        /// </summary>
        public void InitializeToDefaultValues()
        {
            // A struct created with default has a direction of whatever the enum's zero value is,
            // which need not be ToRight. Call this method when the documented defaults are
            // required.
            TxtAlignDirection = TextAlignDirection.ToRight;
            AlignmentValue = 0;
        }

        /// <summary>
        /// Checks whether two objects are same of TextAlignmentSettings class
        /// </summary>
        /// <param name="alignSettings">TextAlignmentSettings class object to compare</param>
        /// <returns>Returns true if TextAlignmentSettings class objects are equal. Else returns false.</returns>
        public bool Equals(TextAlignmentSettings alignSettings)
        {
            // Float comparison is exact, so values that differ only by rounding are unequal. NaN
            // never equals itself, so a setting holding NaN is unequal even to its own copy.
            if (this.alignmentValue != alignSettings.alignmentValue)
                return false;
            if (this.textAlignDirection != alignSettings.textAlignDirection)
                return false;
            return true;
        }

        /// <summary>
        /// Serves as a hash function for a text alignment settings object. GetHashCode() 
        /// method is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current TextAlignmentSettings object.</returns>
        public override int GetHashCode()
        {
            // The hash is the length of the invariant-culture text of the value, so equal values
            // always hash alike, which is all a hash table needs. Settings whose values print to
            // the same length, for example 1.5 and 2.5 (both three characters), collide, and the
            // direction is ignored.
            return alignmentValue.ToString(System.Globalization.CultureInfo.InvariantCulture).Length;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>Returns true if the specified System.Object is equal to the current System.Object.
        /// Else returns false.</returns>
        public override bool Equals(object obj)
        {
            // Check if the passed objected is TextAlignmentSettings object
            if (!(obj is TextAlignmentSettings))
                return false;
            // The unboxed copy is compared field by field through the typed overload, so boxed and
            // unboxed comparisons always agree.
            return this.Equals((TextAlignmentSettings)obj);
        }

        #endregion

        #region Operator Overloads

        /// <summary>
        /// To compare that two objects of TextAlignmentSettings class are same.
        /// </summary>
        /// <param name="setting1">First TextAlignmentSettings class object.</param>
        /// <param name="setting2">Secont TextAlignmentSettings class object.</param>
        /// <returns>Returns true if the two TextAlignmentSettings class objects are equal.
        /// Else returns false.</returns>
        public static bool operator== (TextAlignmentSettings setting1, TextAlignmentSettings setting2)
        {
            // Both operands are value copies and can never be null, so no null check is needed
            // before calling Equals.
            return setting1.Equals(setting2);
        }

        /// <summary>
        /// To compare that two objects of TextAlignmentSettings class are not same.
        /// </summary>
        /// <param name="setting1">First TextAlignmentSettings class object.</param>
        /// <param name="setting2">Secont TextAlignmentSettings class object.</param>
        /// <returns>Returns true if the two TextAlignmentSettings class objects are not equal.
        /// Else returns false.</returns>
        public static bool operator!= (TextAlignmentSettings setting1, TextAlignmentSettings setting2)
        {
            return !setting1.Equals(setting2);
        }

        #endregion
    }
}
