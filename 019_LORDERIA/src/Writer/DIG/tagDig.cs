/*
 * Fixed binary record of one type byte, seven ints and a trailing byte; Pack = 1 removes padding,
 * giving 30 bytes in field order. The constructor and SetParams assign the same nine fields.
 */
using System.Runtime.InteropServices;

namespace LORDERIA.Writer.DIG
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagDig
    {
        public byte type;
        public int i1;
        public int i2;
        public int i3;
        public int i4;
        public int i5;
        public int i6;
        public int i7;
        public byte b;

        public tagDig(byte tagType, int val1, int val2, int val3, int val4,
            int val5, int val6, int val7, byte draw)
        {
            type = tagType;
            i1 = val1;
            i2 = val2;
            i3 = val3;
            i4 = val4;
            i5 = val5;
            i6 = val6;
            i7 = val7;
            b = draw;
        }

        /// <summary>
        /// Since tagDig is a struct, this changes only the instance it is called on, not a copy
        /// obtained from a property or collection.
        /// </summary>
        public void SetParams(byte tagType, int val1, int val2, int val3, int val4,
            int val5, int val6, int val7, byte draw)
        {
            type = tagType;
            i1 = val1;
            i2 = val2;
            i3 = val3;
            i4 = val4;
            i5 = val5;
            i6 = val6;
            i7 = val7;
            b = draw;
        }
    }
}
