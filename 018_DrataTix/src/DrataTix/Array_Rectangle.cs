/*
 * Holds the settings for repeating an item in a rectangular grid: an on/off flag, X and Y spacing,
 * column and row counts, and the fill direction.
 */
using System;

namespace DrataTix
{
    [Serializable]
    public struct Array_Rectangle
    {
        public bool m_ArrayEnable;
        public double m_OffsetX;
        public double m_OffsetY;
        public int m_Column;
        public int m_Row;
        public ArrayDir m_ArrayDir;

        /// <summary>
        /// A value made with new has zero columns, zero rows and zero spacing. Call this to get a
        /// disabled 1 by 1 grid with spacing 10, filled left to right.
        /// </summary>
        public void initialize()
        {
            m_ArrayEnable = false;
            m_OffsetX = 10f;
            m_OffsetY = 10f;
            m_Column = 1;
            m_Row = 1;
            m_ArrayDir = ArrayDir.LeftToRight;
        }
        /// <summary>
        /// Copies all six fields into a new value.
        /// </summary>
        public Array_Rectangle Clone()
        {
            Array_Rectangle copy = new Array_Rectangle();
            copy.m_ArrayDir = this.m_ArrayDir;
            copy.m_ArrayEnable = this.m_ArrayEnable;
            copy.m_Column = this.m_Column;
            copy.m_Row = this.m_Row;
            copy.m_OffsetX = this.m_OffsetX;
            copy.m_OffsetY = this.m_OffsetY;

            return copy;
        }
    }
}
