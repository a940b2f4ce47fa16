/*
 * Holds three font metrics, Ascent, Decent and LineGap, in a value type with plain get and set
 * access and no checks; equality and both operators compare Ascent only.
 */
using System;

namespace Ixtador.Framework.Util
{
    public struct CharacterLineGapInfo
    {
        private float asent;
        private float decent;
        private float linegap;


        #region Holds CharacterLineGapInfo data of the selected font!!!

        /// <summary>
        /// Indicates the highest height of each letters.
        /// </summary>
        public float Ascent
        {
            get
            {
                return this.asent;
            }
            set
            {
                this.asent = value;
            }
        }

        /// <summary>
        /// Indicates the gap of lines. Line feeding procees is made by this value.
        /// </summary>
        public float Decent
        {
            get
            {
                return this.decent;
            }
            set
            {
                this.decent = value;
            }
        }

        /// <summary>
        /// Linegap
        /// </summary>
        public float LineGap
        {
            get
            {
                return this.linegap;
            }

            set
            {
                this.linegap = value;
            }
        }


        #endregion

        public override string ToString()
        {
            // The current culture formats the TextResource string, with the values supplied in the
            // order Ascent, Decent, LineGap.
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, 
                Framework.Resource.TextResource.CharacterLineGapInfoToString,
                this.asent,
                this.decent,
                this.linegap);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CharacterLineGapInfo))
                return false;

            // Two values that differ only in Decent or LineGap compare equal here, while null or
            // any other type gives false.
            return ((CharacterLineGapInfo)obj).Ascent == this.Ascent;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(CharacterLineGapInfo characterGapInfo1,
                               CharacterLineGapInfo characterGapInfo2)
        {
            // Defers to Equals, so the operators also compare Ascent alone.
            return characterGapInfo1.Equals(characterGapInfo2);
        }

        public static bool operator !=(CharacterLineGapInfo characterGapInfo1,
            CharacterLineGapInfo characterGapInfo2)
        {
            return characterGapInfo1.Equals(characterGapInfo2) == false;
        }
    }
    
}
