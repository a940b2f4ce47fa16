using System;
using System.Runtime.InteropServices;
namespace LORDERIA.Writer.CMD
{
    /// <summary>
    /// A copy of the TTF structures for this namespace, with FIXED's whole part named value and not
    /// val.
    /// </summary>
    public struct POINTFX
    {
        [MarshalAs (UnmanagedType.Struct)]
        public FIXED x;
        
        [MarshalAs (UnmanagedType.Struct)]
        public FIXED y;
    };        
    
    /// <remarks>
    /// The GLYPHMETRICS structure defines the placement of a glyph in a character cell.
    /// </remarks>
    public struct GLYPHMETRICS 
    {
        /// <summary>
        /// The width and height of the smallest rectangle that holds the glyph.
        /// </summary>
        public int		gmBlackBoxX;	
		
		public int		gmBlackBoxY;	
		
        [MarshalAs (UnmanagedType.Struct)]
        public LORDERIA.TTF.TTFDataStructures.POINT	gmptGlyphOrigin;	
		
		public short	gmCellIncX;		
		
		public short	gmCellIncY;		
    };
    
    /// <summary>
    /// <remarks>
    /// The MAT2 structure specifies a transformation matrix.
    /// </remarks>
    /// </summary>
    public struct MAT2 
    { 
        /// <summary>
        /// The transform passed in when glyph outlines are requested.
        /// </summary>
        [MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM11;	
    	
    	[MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM12;	
    	
        [MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM21;	
    	
        [MarshalAs (UnmanagedType.Struct)]
    	public FIXED	eM22;	
    };			

    /// <summary>
    /// <remarks>
    /// The ABC structure contains widths that TrueType and Type 1 fonts define for a
    /// character before the CharWidth value.
    /// </remarks>
    /// </summary>
    public struct ABC {
        /// <summary>
        /// Added together, A, B and C give the full advance width of the character.
        /// </summary>
        public int   abcA; 
        
        public int   abcB; 
        
        public int   abcC; 
    };

    /// <summary>
    /// fract has to stay ahead of value so the whole part lands in the high 16 bits; for example
    /// {fract 16384, value 2} is 2.25.
    /// </summary>
    public struct FIXED {
        public ushort  fract; 
        
        public short  value; 
    };
    
    /// <summary>
    /// cb covers this header and all the curve records after it, so it is used to step to the next
    /// outline.
    /// </summary>
    public struct TTPOLYGONHEADER {
        public int cb;      
        
        public int dwType;   

        [MarshalAs (UnmanagedType.Struct)]
        public POINTFX pfxStart; 
    }
    
    /// <summary>
    /// The number of points that follow this header.
    /// </summary>
    public struct TTPOLYCURVEHEADER {
        public short wType;  
        
        public short cpfx;   
    }        
}
