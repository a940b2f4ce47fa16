namespace Ixtador.Framework.Native
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Two 16-bit fields, so the curve type and the point count each fit in a short; widening
    /// either one changes the size the native side reads.
    /// </summary>
    public struct TTPolyCurveHeader
    {
        private Int16 wType;
        private Int16 cpfx;

        public short CurveType
        {
            get { return wType; }
            set { wType = value; }
        }
        public short Cpfx
        {
            get { return cpfx; }
            set { cpfx = value; }
        }

    };

    /// <summary>
    /// cb and dwType are 32-bit and the start point follows them, so the field order sets where the
    /// start point falls in the record.
    /// </summary>
    public struct TTPolygonHeader
    {
        private Int32 cb; 
        private Int32 dwType;
        /// <summary>
        /// Marshalled inline as a struct value, so the start point lies in the header itself rather
        /// than behind a pointer.
        /// </summary>
        [ MarshalAs( UnmanagedType.Struct )]
        private PointFx pfxStart;
        public int CountByte
        {
            get { return cb; }
            set { cb = value; }
        }
        public int CurveType
        {
            get { return dwType; }
            set { dwType = value; }
        }
        public PointFx Start
        {
            get { return pfxStart; }
            set { pfxStart = value; }
        }

    };

    /// <summary>
    /// Field order and types mirror the native tree item. Pointer fields follow the process bitness
    /// through IntPtr, so the size differs between 32- and 64-bit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)] 
    public struct TVItem 
    { 
        // The mask indicates which of the other members are valid. 
        // This member can be a combination of the following flags. 
        private int mask;
        /// <summary>
        /// Handle to the tree node; it has pointer size on each platform.
        /// </summary>
        private IntPtr hItem; 
        private int state; 
        private int stateMask; 

        // Characters of node name when it is stored as Unicode. 
        [ MarshalAs( UnmanagedType.LPTStr )]
        private string text;
        /// <summary>
        /// When the item is queried, this must state the buffer size in characters, or the copied
        /// text can be cut short.
        /// </summary>
        private int textMax; 

        private int image; 
        private int selectedImage; 
        private int children; 
        private IntPtr lparam;

        public int Mask 
        { 
            get { return mask; }
            set { mask = value; }
        }
        public IntPtr Item 
        { 
            get { return hItem; }
            set { hItem = value; }
        }
        public int State 
        { 
            get { return state; }
            set { state = value; }
        }
        public int StateMask 
        { 
            get { return stateMask; }
            set { stateMask = value; }
        }

        // Caller should initialize @this field when querying TreeView 
        // text information by sending the 
        // #define CommCtrl.TVM_GETITEM message; the operating system copies 
        // the retrieved text to the buffer. 
        // When sending the CommCtrl.TVM_SETITEM message, the TreeView 
        // control copies the text from the buffer. 
        // This member can be the Unicode string. 
        public string Text
        { 
            get { return text; }
            set { text = value; }
        }
        public int TextMax 
        { 
            get { return textMax; }
            set { textMax = value; }
        }
        public int Image 
        { 
            get { return image; }
            set { image = value; }
        }
        public int SelectedImage 
        { 
            get { return selectedImage; }
            set { selectedImage = value; }
        }
        public int Children 
        { 
            get { return children; }
            set { children = value; }
        }
        public IntPtr Lparam
        { 
            get { return lparam; }
            set { lparam = value; }
        }
    }
}
