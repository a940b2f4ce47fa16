namespace Ixtador.Framework.Native
{
    /// <summary>
    /// Text metrics.
    /// </summary>
    public struct TextMetric
    {
        #region Private Data

        /// <summary>
        /// C# structs use sequential layout by default, so these fields sit in memory in
        /// declaration order. Inserting, removing, reordering or retyping a field changes the
        /// layout that any native call filling this struct sees.
        /// </summary>
        int _tmHeight;
        int _tmAscent;
        int _tmDescent;
        int _tmInternalLeading;
        int _tmExternalLeading;
        int _tmAveCharWidth;
        int _tmMaxCharWidth;
        int _tmWeight;
        int _tmOverhang;
        int _tmDigitizedAspectX;
        int _tmDigitizedAspectY;
        byte _tmFirstChar;
        byte _tmLastChar;
        byte _tmDefaultChar;
        byte _tmBreakChar;
        byte _tmItalic;
        byte _tmUnderlined;
        byte _tmStruckOut;
        byte _tmPitchAndFamily;
        byte _tmCharSet;

        #endregion

        #region Public Properties

        /// <summary>
        /// Total height of a character.  This value is
        /// the sum of the ascent and descent members.
        /// </summary>
        public int TMHeight { get { return _tmHeight; } set { _tmHeight = value; } }

        /// <summary>
        /// Ascent, or the distance from the baseline
        /// up to the highest point a character cell.
        /// </summary>
        public int TMAscent { get { return _tmAscent; } set { _tmAscent = value; } }

        /// <summary>
        /// Descent, or the distance from the baseline
        /// down to the lowest point of a character cell.
        /// </summary>
        public int TMDescent { get { return _tmDescent; } set { _tmDescent = value; } }

        /// <summary>
        /// Internal leading, or the amount of space inside
        /// the character cell that is reserved for accents.
        /// </summary>
        public int TMInternalLeading { get { return _tmInternalLeading; } set { _tmInternalLeading = value; } }

        /// <summary>
        /// External leading, or the amount of blank space
        /// to be left between one row and the next.
        /// This value may be zero.
        /// </summary>
        public int TMExternalLeading { get { return _tmExternalLeading; } set { _tmExternalLeading = value; } }

        /// <summary>
        /// Average width of characters in the font.
        /// </summary>
        public int TMAveCharWidth { get { return _tmAveCharWidth; } set { _tmAveCharWidth = value; } }

        /// <summary>
        /// Width of the largest character in the font.
        /// </summary>
        public int TMMaxCharWidth { get { return _tmMaxCharWidth; } set { _tmMaxCharWidth = value; } }

        /// <summary>
        /// Weight of the font.  The Windows-based
        /// font mapper is based on a scale of 0 to 1000,
        /// although not every weight need be supported.
        /// 400 maps to FW_NORMAL, and 700 maps to FW_BOLD.
        /// </summary>
        public int TMWeight { get { return _tmWeight; } set { _tmWeight = value; } }

        /// <summary>
        /// For bold and italic simulation, overhang is the
        /// number of pixels added to a character's width.
        /// </summary>
        public int TMOverhang { get { return _tmOverhang; } set { _tmOverhang = value; } }

        /// <summary>
        /// Horizontal aspect of the device for which the
        /// font is designed.
        /// </summary>
        public int TMDigitizedAspectX { get { return _tmDigitizedAspectX; } set { _tmDigitizedAspectX = value; } }

        /// <summary>
        /// Vertical aspect of the device for which the
        /// font is designed.
        /// </summary>
        public int TMDigitizedAspectY { get { return _tmDigitizedAspectY; } set { _tmDigitizedAspectY = value; } }

        /// <summary>
        /// First character in the font.
        /// </summary>
        public byte TMFirstChar { get { return _tmFirstChar; } set { _tmFirstChar = value; } }

        /// <summary>
        /// Last character in the font.
        /// </summary>
        public byte TMLastChar { get { return _tmLastChar; } set { _tmLastChar = value; } }

        /// <summary>
        /// The character to be substituted for characters
        /// not in the font. The character must be in the
        /// range determined by the TMFirstChar and TMLastChar
        /// members.
        /// </summary>
        public byte TMDefaultChar { get { return _tmDefaultChar; } set { _tmDefaultChar = value; } }

        /// <summary>
        /// The character that will be used to define word breaks
        /// for word wrapping. To locate word breaks, the
        /// application should scan for this character.
        /// The character must be in the font and in the range
        /// determined by the TMFirstChar and TMLastChar members.
        /// </summary>
        public byte TMBreakChar { get { return _tmBreakChar; } set { _tmBreakChar = value; } }

        /// <summary>
        /// Nonzero if the font is any kind of italic.
        /// </summary>
        public byte TMItalic { get { return _tmItalic; } set { _tmItalic = value; } }

        /// <summary>
        /// Nonzero if the font is underlined.
        /// </summary>
        public byte TMUnderlined { get { return _tmUnderlined; } set { _tmUnderlined = value; } }

        /// <summary>
        /// Nonzero if the font is marked for strikeout. Strikeout
        /// is a short line drawn right through a character.
        /// </summary>
        public byte TMStruckOut { get { return _tmStruckOut; } set { _tmStruckOut = value; } }

        /// <summary>
        /// Pitch and family. The low bit, if set, indicates
        /// a variable-pitch font. If it is clear, the
        /// font is a fixed-pitch font. The high four bits
        /// indicate the font family.
        /// </summary>
        public byte TMPitchAndFamily { get { return _tmPitchAndFamily; } set { _tmPitchAndFamily = value; } }

        /// <summary>
        /// Character set.
        /// </summary>
        public byte TMCharSet { get { return _tmCharSet; } set { _tmCharSet = value; } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Compares every field, so two records are equal only when all twenty values match.
        /// Because this is a struct, the argument is a copy and can never be null.
        /// </summary>
        public bool Equals(TextMetric textMetric)
        {
            // Some terms read the backing field and others read the property. Both return the same
            // value, so the mix does not change the result.
            return textMetric.TMHeight == TMHeight
                && textMetric.TMAscent == _tmAscent
                && textMetric.TMDescent == TMDescent
                && textMetric.TMInternalLeading == TMInternalLeading
                && textMetric.TMExternalLeading == TMExternalLeading
                && textMetric.TMAveCharWidth == TMAveCharWidth
                && textMetric.TMMaxCharWidth == TMMaxCharWidth
                && textMetric.TMWeight == TMWeight
                && textMetric.TMOverhang == TMOverhang
                && textMetric.TMDigitizedAspectX == TMDigitizedAspectX
                && textMetric.TMDigitizedAspectY == TMDigitizedAspectY
                && textMetric.TMFirstChar == _tmFirstChar
                && textMetric.TMLastChar == TMLastChar
                && textMetric.TMDefaultChar == TMDefaultChar
                && textMetric.TMBreakChar == TMBreakChar
                && textMetric.TMItalic == TMItalic
                && textMetric.TMUnderlined == TMUnderlined
                && textMetric.TMStruckOut == TMStruckOut
                && textMetric.TMPitchAndFamily == TMPitchAndFamily
                && textMetric.TMCharSet == TMCharSet;
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Any object that is not a boxed TextMetric is unequal, including null and values of other
        /// types.
        /// </summary>
        public override bool Equals(object obj)
        {
            // When obj is null, the type test is false, so null returns false here and the cast
            // below is never reached.
            if (!(obj is TextMetric))
                return false;
            // Unboxes a copy of the argument and uses the field-by-field comparison.
            return Equals((TextMetric)obj);
        }

        /// <summary>
        /// Uses only four of the compared fields. Records that are equal under Equals always share
        /// these four values, so they always get the same hash. Records that differ only in other
        /// fields collide.
        /// </summary>
        public override int GetHashCode()
        {
            // The product is computed in C#'s default unchecked context, so a large result wraps
            // around instead of throwing. For example, 20 * 5 * 700 * 25 gives 1750000. Any zero
            // factor makes the hash zero, and TMExternalLeading-like zeros in descent or weight
            // are possible.
            return _tmAscent * _tmDescent * _tmWeight * _tmHeight;
        }

        #endregion

        #region Operators

        /// <summary>
        /// Value equality, not identity. Both operands are copies, so neither can be null.
        /// </summary>
        public static bool operator ==(TextMetric value1, TextMetric value2)
        {
            return value1.Equals(value2);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(TextMetric value1, TextMetric value2)
        {
            return !value1.Equals(value2);
        }

        #endregion
    }
}
