/*
 * Four floats in sequential, one-byte-packed layout, occupying 16 contiguous bytes.
 */
using System.Runtime.InteropServices;

namespace JalraNex
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct structUdmPos
    {
        public float x;
        public float y;
        public float z;
        public float a;
    }
}
