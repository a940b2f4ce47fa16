using System;
using System.Globalization;
using Ixtador.Framework.Util;

namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// TextBorderFill Class
    /// </summary>
    public struct TextBorderFill
    {
        #region Attributes
        /// <summary>
        /// Type of border fill
        /// This property is available only in BOM data
        /// </summary>
        TtfReturnType borderFillType;

        /// <summary>
        /// Border fill gap value
        /// This property is available only in BOM data
        /// </summary>
        float borderGap;
        #endregion

        #region Properties

        /// <summary>
        /// Type of border fill
        /// This property is available only in BOM data
        /// </summary>
        public TtfReturnType BorderFillType
        {
            get { return borderFillType; }
            set { borderFillType = value; }
        }

        /// <summary>
        /// Border fill gap value
        /// This property is available only in BOM data
        /// </summary>
        public float BorderGap
        {
            get { return borderGap; }
            set { borderGap = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialize to default values
        /// </summary>
        public void InitializeToDefaultValues()
        {
            // Set the default value to None.
            borderFillType = TtfReturnType.None;
            // Together with None, this zero gap is the baseline that freshly read data is compared
            // against. A default-constructed struct has a zero gap too, but its fill type is the
            // enum's zero value, which may differ from None.
            borderGap = 0.0f;
        }

        /// <summary>
        /// Checks whether two objects are same of TextBorderFill class
        /// </summary>
        /// <param name="borderFill">TextBorderFill class object to compare</param>
        /// <returns>Returns true if TextBorderFill class objects are equal. Else returns false.</returns>
        public bool Equals(TextBorderFill borderFill)
        {
            // The gap is compared exactly as a float. A NaN gap makes the fill unequal to every
            // value, including itself, so such an entry cannot be found again in a hash table.
            if (borderFill.BorderGap != borderGap)
                return false;
            if (borderFill.BorderFillType != borderFillType)
                return false;
            return true;
        }


        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>Returns true if the specified System.Object is equal to the current System.Object.
        /// Else returns false.</returns>
        public override bool Equals(object obj)
        {
            // Check if the passed objected is TextBorderFill object
            if (!(obj is TextBorderFill))
                return false;
            // Any object that is not a boxed TextBorderFill, including null, was rejected above,
            // so this unboxing cast cannot fail.
            return this.Equals((TextBorderFill)obj);
        }

        /// <summary>
        /// Serves as a hash function for a TTF font border fill object of a particular type. GetHashCode() 
        /// method is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current TextBorderFill class.</returns>
        public override int GetHashCode()
        {
            // The hash is the length of the gap's invariant-culture text, so equal gaps always
            // hash alike. Gaps of 0 and 5 (one character each) collide, and the fill type plays no
            // part.
            return borderGap.ToString(System.Globalization.CultureInfo.InvariantCulture).Length;
        }
        #endregion

        #region Operator Overloads
        /// <summary>
        /// To compare that two objects of TextBorderFill class are same.
        /// </summary>
        /// <param name="borderFill1">First TextBorderFill class object.</param>
        /// <param name="borderFill2">Secont TextBorderFill class object.</param>
        /// <returns>Returns true if the two TextBorderFill class objects are equal.
        /// Else returns false.</returns>
        public static bool operator== (TextBorderFill borderFill1, TextBorderFill borderFill2)
        {
            // Struct operands are copied and never null, so equality goes straight to the typed
            // Equals. Keep it in step with the != operator so that exactly one of them holds,
            // except when a gap is NaN.
            return borderFill1.Equals(borderFill2);
        }

        /// <summary>
        /// To compare that two objects of TextBorderFill class are not same.
        /// </summary>
        /// <param name="borderFill1">First TextBorderFill class object.</param>
        /// <param name="borderFill2">Secont TextBorderFill class object.</param>
        /// <returns>Returns true if the two TextBorderFill class objects are not equal.
        /// Else returns false.</returns>
        public static bool operator!= (TextBorderFill borderFill1, TextBorderFill borderFill2)
        {
            return !borderFill1.Equals(borderFill2);
        }
        #endregion
    }
}
